// Stand-in for UnityEngine.UI.LayoutElement (Unity UI), written from the game's calls. There are no layout
// groups here, so its settings are only held.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class LayoutElement : UIBehaviour
    {
        /// <summary>
        /// Unlike Unity UI, setting this queues no layout rebuild.
        /// </summary>
        public bool ignoreLayout;
    }
}
