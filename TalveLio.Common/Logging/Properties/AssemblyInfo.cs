// LogService.Reboot() reads this attribute; log4net configures the library's repository from the file
// (relative to the application's folder: TalveLio.Common/settings/BIN, copied beside the assembly).
[assembly: log4net.Config.XmlConfigurator(ConfigFile = "TalveLio.Common.log4net.config")]
