// log4net reads its configuration (the log4net section of ARPLA.exe.config) at start.
[assembly: log4net.Config.XmlConfigurator(Watch = false)]
