using System.Collections.Generic;

namespace AldaRix.GameEngine.Logic.Config
{
    /// <summary>
    /// 装备资质配置: Config/Qualification.xml 中每个品质的评分系数
    /// </summary>
    public static class ConfigQualification
    {
        private static Dictionary<int, double> rates;

        /// <summary>
        /// 重新读取装备资质配置
        /// </summary>
        public static void InitConfigQualification()
        {
            // Makes a fresh dictionary on each call, so calling again rereads the file and drops
            // the old values.
            rates = new Dictionary<int, double>();
            foreach (XElement xml in Global.GetGameResXml("Config/Qualification.xml").Elements("Item"))
            {
                // A repeated Quality keeps the last row's Rate.
                rates[(int)xml.Attribute("Quality")] = (double)xml.Attribute("Rate");
            }
        }

        /// <summary>
        /// 品质的评分系数, 没有配置的为 1
        /// </summary>
        public static double GetQualificationRate(int quality)
        {
            if (null == rates)
            {
                InitConfigQualification();
            }
            double rate;
            // A quality that is not listed gets 1.0.
            return rates.TryGetValue(quality, out rate) ? rate : 1.0;
        }
    }
}
