// Stand-in for NGUI: a sprite from an atlas, named by spriteName (no art: the name is kept).
public class UISprite : UIWidget
{
    public string spriteName;
}
