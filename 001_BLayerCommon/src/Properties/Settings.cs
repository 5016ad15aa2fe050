using System.Configuration;

namespace BLayerCommon.Properties {

    // Mono's settings provider does not read a connection-string setting from <connectionStrings>
    // (the .NET one does, under the name "<settings class>.<setting>"): it is taken from there here.
    internal sealed partial class Settings {

        public Settings() {
            ConnectionStringSettings cs = ConfigurationManager.ConnectionStrings[GetType().FullName + ".ExpressConnectionString"];
            if (cs != null)
                this["ExpressConnectionString"] = cs.ConnectionString;
        }
    }
}
