// Stand-in for the TextMeshPro package: the text member that src/ uses.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : Behaviour
    {
        private string shown;

        public string text
        {
            get { return shown; }
            set
            {
                if (shown != value)
                {
                    shown = value;
                    Engine.Show("[text] " + name + ": " + value);
                }
            }
        }
    }
}
