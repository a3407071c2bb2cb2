namespace AldaRix.GameEngine.Decoration
{
    /// <summary>
    /// 特效播放方式
    /// </summary>
    public enum GDecorationTypes
    {
        Loop,
    }
}
