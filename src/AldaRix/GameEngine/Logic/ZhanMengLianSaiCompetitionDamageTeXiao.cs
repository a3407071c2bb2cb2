/*
 * A window part whose Miaoshu text reads and writes its label directly.
 */
namespace AldaRix.GameEngine.Logic
{
    public class ZhanMengLianSaiCompetitionDamageTeXiao : UIPart
    {
        public string Miaoshu
        {
            get { return Label.text; }
            set { Label.text = value; }
        }
    }
}
