// log4net reads its configuration (console and file appenders) from the exe's App.config.
[assembly: log4net.Config.XmlConfigurator(Watch = true)]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Calrara.Tests")]
