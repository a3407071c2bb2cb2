using UnityEngine;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// ICASH 充值提示框: 一个显示提示文字的对象, 点确定关闭
    /// </summary>
    public class InputIcashMessageBox : MonoBehaviour
    {
        public string Text;

        public static InputIcashMessageBox Show(string text)
        {
            InputIcashMessageBox box = new GameObject("InputIcashMessageBox").AddComponent<InputIcashMessageBox>();
            box.Text = text;
            return box;
        }

        private void OnGUI()
        {
            GUILayout.Label(Text, new GUILayoutOption[0]);
            if (GUILayout.Button("确定", new GUILayoutOption[0]))
            {
                Destroy(gameObject);
            }
        }
    }
}
