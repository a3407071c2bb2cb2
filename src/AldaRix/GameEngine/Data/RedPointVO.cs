namespace AldaRix.GameEngine.Data
{
    /// <summary>
    /// 红点配置项: 按RedPointType取得的参数
    /// </summary>
    public class RedPointVO
    {
        public string Parameter;
    }
}
