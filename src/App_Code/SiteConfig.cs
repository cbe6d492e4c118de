/*
 * Reads the site address from appSettings on every access without caching it. A missing SiteUrl
 * key yields null.
 */
using System;
using System.Configuration;

namespace EvreTix.Components
{
    public static class SiteConfig
    {
        public static class SiteInfo
        {
            /// <summary>
            /// 网站地址, 见web.config的appSettings
            /// </summary>
            public static string SiteUrl
            {
                get { return ConfigurationManager.AppSettings["SiteUrl"]; }
            }
        }
    }
}
