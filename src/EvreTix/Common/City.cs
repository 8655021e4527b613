/*
 * Reads province and city lists from an XML file whose path the caller passes. Each call loads the
 * file afresh, with no caching, and turns matching elements into name and code pairs; province and
 * Pcity are the plain records returned.
 */
using System.Collections.Generic;
using System.Xml;

namespace EvreTix.Common
{
    public class province
    {
        public string name { get; set; }
        public string code { get; set; }
    }

    public class Pcity
    {
        public string name { get; set; }
        public string code { get; set; }
    }

    /// <summary>
    /// 省份与城市，读自 SystemData.xml：&lt;Province name code&gt;&lt;City name code /&gt;
    /// </summary>
    public class City
    {
        public List<province> readProvince(string xmlPath)
        {
            List<province> list = new List<province>();
            // //Province finds Province elements at any depth, in document order.
            foreach (XmlElement e in Load(xmlPath).SelectNodes("//Province"))
                list.Add(new province { name = e.GetAttribute("name"), code = e.GetAttribute("code") });
            return list;
        }

        public List<Pcity> ReadCity(string xmlPath, string provinceCode)
        {
            List<Pcity> list = new List<Pcity>();
            // Takes only City children of a Province whose code equals provinceCode; an unknown
            // code gives an empty list.
            foreach (XmlElement e in Load(xmlPath).SelectNodes("//Province[@code='" + provinceCode + "']/City"))
                list.Add(new Pcity { name = e.GetAttribute("name"), code = e.GetAttribute("code") });
            return list;
        }

        private static XmlDocument Load(string xmlPath)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(xmlPath);
            return doc;
        }
    }
}
