using System.Configuration;

namespace M4.Properties
{
    /// <summary>
    /// Mono's settings provider writes every setting on Save, and an empty value for each one not
    /// set (read is not enough); setting them all to their values first keeps their defaults in the
    /// user's settings file.
    /// </summary>
    internal static class SettingsLoader
    {
        public static void LoadAll(ApplicationSettingsBase settings)
        {
            foreach (SettingsProperty property in settings.Properties)
            {
                settings[property.Name] = settings[property.Name];
            }
        }
    }

    internal sealed partial class BarChartSettings
    {
        public BarChartSettings()
        {
            SettingsSaving += (s, e) => SettingsLoader.LoadAll(this);
        }
    }

    internal sealed partial class DataServerSettings
    {
        public DataServerSettings()
        {
            SettingsSaving += (s, e) => SettingsLoader.LoadAll(this);
        }
    }

    internal sealed partial class EsignalSettings
    {
        public EsignalSettings()
        {
            SettingsSaving += (s, e) => SettingsLoader.LoadAll(this);
        }
    }

    internal sealed partial class FXCMSettings
    {
        public FXCMSettings()
        {
            SettingsSaving += (s, e) => SettingsLoader.LoadAll(this);
        }
    }

    internal sealed partial class FXCMTradingBrokerSettings
    {
        public FXCMTradingBrokerSettings()
        {
            SettingsSaving += (s, e) => SettingsLoader.LoadAll(this);
        }
    }

    internal sealed partial class GainCapitalSettings
    {
        public GainCapitalSettings()
        {
            SettingsSaving += (s, e) => SettingsLoader.LoadAll(this);
        }
    }

    internal sealed partial class HalifaxGainCapitalSettings
    {
        public HalifaxGainCapitalSettings()
        {
            SettingsSaving += (s, e) => SettingsLoader.LoadAll(this);
        }
    }

    internal sealed partial class HalifaxIBSettings
    {
        public HalifaxIBSettings()
        {
            SettingsSaving += (s, e) => SettingsLoader.LoadAll(this);
        }
    }

    internal sealed partial class IBSettings
    {
        public IBSettings()
        {
            SettingsSaving += (s, e) => SettingsLoader.LoadAll(this);
        }
    }

    internal sealed partial class IQSettings
    {
        public IQSettings()
        {
            SettingsSaving += (s, e) => SettingsLoader.LoadAll(this);
        }
    }

    internal sealed partial class QuoteMediaSettings
    {
        public QuoteMediaSettings()
        {
            SettingsSaving += (s, e) => SettingsLoader.LoadAll(this);
        }
    }

    internal sealed partial class RithmicSettings
    {
        public RithmicSettings()
        {
            SettingsSaving += (s, e) => SettingsLoader.LoadAll(this);
        }
    }

    internal sealed partial class SYNEVELSettings
    {
        public SYNEVELSettings()
        {
            SettingsSaving += (s, e) => SettingsLoader.LoadAll(this);
        }
    }

    internal sealed partial class Settings
    {
        public Settings()
        {
            SettingsSaving += (s, e) => SettingsLoader.LoadAll(this);
        }
    }

    internal sealed partial class Stage5Settings
    {
        public Stage5Settings()
        {
            SettingsSaving += (s, e) => SettingsLoader.LoadAll(this);
        }
    }

    internal sealed partial class TDASettings
    {
        public TDASettings()
        {
            SettingsSaving += (s, e) => SettingsLoader.LoadAll(this);
        }
    }

    internal sealed partial class TalnetorSettings
    {
        public TalnetorSettings()
        {
            SettingsSaving += (s, e) => SettingsLoader.LoadAll(this);
        }
    }
}
