// Stand-in for TMPro.TMP_Text and TextMeshProUGUI (TextMesh Pro), written from the game's calls: the text and
// its colour held and readable back, nothing drawn.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : Graphic
    {
        string value = "";
        public string text { get => value; set => this.value = value ?? ""; }

        /// The colour's alpha.
        public float alpha
        {
            get => color.a;
            set => color = new Color(color.r, color.g, color.b, value);
        }
    }

    public class TextMeshProUGUI : TMP_Text { }
}
