/*
 * ShowPanel activates each child BasePanel, including inactive ones, whose name matches, and
 * deactivates the rest. It then gives the matching panel this manager and activates it.
 */
using UnityEngine;

namespace DrabeLia.UI
{
    /// <summary>
    /// Shows one of its child panels at a time, by the panel's name.
    /// </summary>
    public class PanelManager : MonoBehaviour
    {
        public void ShowPanel(string panelName)
        {
            BasePanel shown = null;
            foreach (var panel in GetComponentsInChildren<BasePanel>(true))
            {
                // If several panels share the name, all of them show, but only the last one found
                // gets Manager and Activate.
                bool show = panel.name == panelName;
                panel.gameObject.SetActive(show);
                if (show)
                {
                    shown = panel;
                }
            }

            // With no match, every panel has already been hidden, and only an error is logged.
            if (shown == null)
            {
                Debug.LogError("[PanelManager] No panel " + panelName);
                return;
            }

            shown.Manager = this;
            shown.Activate();
        }
    }
}
