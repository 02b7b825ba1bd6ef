using System.Configuration;

namespace Onlooker.My
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class MySettings : ApplicationSettingsBase
    {
        private static MySettings defaultInstance = (MySettings)Synchronized(new MySettings());

        public static MySettings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        // Mono writes a setting still at its default as an empty value; setting each value to itself
        // makes it write the value.
        public override void Save()
        {
            foreach (SettingsPropertyValue value in PropertyValues) value.PropertyValue = value.PropertyValue;
            base.Save();
        }

        [UserScopedSetting(), DefaultSettingValue("True")]
        public bool TermAttached { get { return (bool)this["TermAttached"]; } set { this["TermAttached"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("True")]
        public bool TermAttachment { get { return (bool)this["TermAttachment"]; } set { this["TermAttachment"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("True")]
        public bool TermAttaching { get { return (bool)this["TermAttaching"]; } set { this["TermAttaching"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("True")]
        public bool TermSeeFile { get { return (bool)this["TermSeeFile"]; } set { this["TermSeeFile"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("True")]
        public bool TermSeeDocument { get { return (bool)this["TermSeeDocument"]; } set { this["TermSeeDocument"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("True")]
        public bool TermSeeImage { get { return (bool)this["TermSeeImage"]; } set { this["TermSeeImage"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("True")]
        public bool TermSeeEnclosed { get { return (bool)this["TermSeeEnclosed"]; } set { this["TermSeeEnclosed"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("True")]
        public bool TermIncludedHere { get { return (bool)this["TermIncludedHere"]; } set { this["TermIncludedHere"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("")]
        public string TermUser { get { return (string)this["TermUser"]; } set { this["TermUser"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("0")]
        public int StartingAttachmentCount { get { return (int)this["StartingAttachmentCount"]; } set { this["StartingAttachmentCount"] = value; } }

        [UserScopedSetting(), DefaultSettingValue("This mail mentions an attachment but has too few. Send it anyway?")]
        public string Warning { get { return (string)this["Warning"]; } set { this["Warning"] = value; } }
    }
}
