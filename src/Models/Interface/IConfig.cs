/*
 * Contract for the site configuration record, read whole or as web info, and updated whole or in
 * its about, message and theme parts.
 */
using Models.Entities;

namespace Models.Interface
{
    public interface IConfig
    {
        Config GetConfig();
        int UpdateConfig(Config config);
        Config GetWebInfo();
        int UpdateAboutInfo(Config info);
        int UpdateMesInfo(Config info);
        int UpdateTheme(Config info);
    }
}
