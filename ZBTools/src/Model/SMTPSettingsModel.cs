using System;

namespace ZBTools.Model {
    /// <summary>
    /// Mail server settings: host, account, password and port.
    /// </summary>
    public class SMTPSettingsModel {
        public String Host { get; set; }
        public String Account { get; set; }
        public String Password { get; set; }
        public int Port { get; set; }
    }
}
