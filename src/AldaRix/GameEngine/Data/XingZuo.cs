/*
 * A constellation record with its list of star positions; the level, property and requirement
 * settings stay raw strings for the caller to parse.
 */
using System.Collections.Generic;

namespace AldaRix.GameEngine.Data
{
    /// <summary>
    /// 星座及其星位
    /// </summary>
    public class XingZuo
    {
        public int nXingZuoID;
        public string strXingZuoName;
        public string strKaiQiLevel;
        public string strShuXingJiaCheng;
        public string strJiaChengBiLi;
        /// <summary>
        /// Starts as an empty list rather than null, so nodes can be added right away.
        /// </summary>
        public List<StarNode> LstNode = new List<StarNode>();
    }

    public class StarNode
    {
        public int nXingWeiID;
        public string strNeedGoods;
        public int nXingHun;
        public string strLevelLimit;
        public string strProperty;
        public string strSucceed;
    }
}
