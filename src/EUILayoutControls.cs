/*
 * Model of a layout's control list; initialise runs the base step and then initialises each
 * control with the same owner and id table, doing nothing further when there are no controls.
 */
using System.Collections.Generic;

namespace Janus.ExtensionUI
{
    public class EUILayoutControls : EUIElement
    {
        // ------------ Model --------------

        public EUILayoutItem[] Controls { get; internal set; }

        internal override void initialise(IEUIExtension owner, Dictionary<string, EUIElement> itemsById)
        {
            base.initialise(owner, itemsById);

            if (Controls != null)
            {
                foreach (EUILayoutItem item in Controls)
                {
                    item.initialise(owner, itemsById);
                }
            }
        }
    }
}
