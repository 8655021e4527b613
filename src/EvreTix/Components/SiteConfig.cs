/*
 * Loads the site's settings once from an XML file and hands out its two sections. Config
 * deserializes the file on first use and keeps it in a static field, so later calls reuse the same
 * object and edits to the file are not seen until the application restarts. SiteInfo and
 * UserConfig are the only ways in.
 */
using System.IO;
using System.Web.Hosting;
using System.Xml.Serialization;

namespace EvreTix.Components
{
    public class SiteInfo
    {
        public string SiteName { get; set; }
    }

    /// <summary>
    /// Point naming and exchange rates from the User section; values absent from the file stay 0.
    /// </summary>
    public class UserConfig
    {
        public string PointName { get; set; }
        public string PointUnit { get; set; }
        public double MoneyExchangePointByMoney { get; set; }
        public double MoneyExchangePointByPoint { get; set; }
        public double UserExpExchangePointByExp { get; set; }
        public double UserExpExchangePointByPoint { get; set; }
        public double MoneyExchangeDummyPurseByMoney { get; set; }
        public double MoneyExchangeDummyPurseByDummyPurse { get; set; }
        public double PointExp { get; set; }
        public double PointMoney { get; set; }
    }

    /// <summary>
    /// 站点配置，读自 ~/Config/Site.config；汇率为 0 时该兑换停用
    /// </summary>
    public class SiteConfig
    {
        public SiteInfo Site { get; set; }
        public UserConfig User { get; set; }

        /// <summary>
        /// Static, so one copy serves every request in the application domain.
        /// </summary>
        private static SiteConfig config;

        private static SiteConfig Config
        {
            get
            {
                if (config == null)
                    using (Stream s = File.OpenRead(HostingEnvironment.MapPath("~/Config/Site.config")))
                        config = (SiteConfig)new XmlSerializer(typeof(SiteConfig)).Deserialize(s);
                return config;
            }
        }

        public static SiteInfo SiteInfo { get { return Config.Site; } }

        public static UserConfig UserConfig { get { return Config.User; } }
    }
}
