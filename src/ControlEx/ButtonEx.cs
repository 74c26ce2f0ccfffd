/*
 * Extends the standard button with shortcut metadata: Ctrl and Alt flags, two key codes and a
 * function name, all plain auto-properties that nothing in the class acts on. KeyCodeStr turns
 * KeyCode into text, giving an empty string for Keys.None and the enum name otherwise, so Keys.F5
 * gives "F5".
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ControlEx
{
    public class ButtonEx : Button
    {
        /// <summary>
        /// 是否是Ctrl键
        /// </summary>
        [DefaultValue(false)]
        public bool Control { get; set; }
        /// <summary>
        /// 是否是Alt键
        /// </summary>
        [DefaultValue(false)]
        public bool Alt { get; set; }
        /// <summary>
        /// 键盘上的按键
        /// </summary>
        [DefaultValue(Keys.None)]
        public Keys KeyCode { get; set; }
        /// <summary>
        /// 键盘上的按键
        /// </summary>
        public string KeyCodeStr
        {
            get
            {
                if (this.KeyCode == Keys.None)
                {
                    return "";
                }
                else
                {
                    return this.KeyCode.ToString();
                }

            }
        }

        /// <summary>
        /// 键盘上的按键2
        /// </summary>
        [DefaultValue(Keys.None)]
        public Keys KeyCodeTwo { get; set; }

        public string FunctionName { get; set; }
    }
}
