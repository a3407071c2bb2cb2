namespace AldaRix.GameEngine.Data
{
    /// <summary>
    /// 红点配置项: Type为RedPointType, Parameter为其参数
    /// </summary>
    public class RedPointVO
    {
        public int Type;
        public string Parameter;
    }
}
