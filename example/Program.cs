/*
 * With two arguments, stores and saves that setting, then prints every setting's name and value.
 */
using System;
using System.Configuration;
using IENCViewer.Properties;

var settings = Settings.Default;
if (args.Length == 2)
{
    settings[args[0]] = args[1];
    settings.Save();
}
foreach (SettingsProperty property in settings.Properties)
    Console.WriteLine($"{property.Name} = {settings[property.Name]}");
