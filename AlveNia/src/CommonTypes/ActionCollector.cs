/*
 * Gathers menu commands from the chain of parent controls and turns them into context menu items.
 * A UserAction holds a caption, an optional bitmap, a check state and a click handler.
 * UserActionList renders its actions into a ContextMenuStrip and can open a new group with a
 * separator. ActionCollector walks Control.Parent links upward, nearest first, either asking each
 * IUserActionProvider to fill a fresh UserActionList or simply collecting the providers.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

namespace AlveNia.CommonTypes
{
	/// <summary>
	/// Represents single user action with its caption, icon, context and method.
	/// </summary>
	public class UserAction
	{
		public string Text;
		public Bitmap Bitmap;
		public bool Checked;
		public System.EventHandler Execute;

        public UserAction(string t, System.EventHandler e, Bitmap i)
        {
            Text = t;
            Execute = e;
            Bitmap = i;

            // New actions start unchecked; callers set Checked afterwards if the menu item should
            // show a tick.
            Checked = false;
        }
	}

	public class UserActionList : List<UserAction>
    {
        public void AddToContextMenu(ContextMenuStrip menu, bool bStartNewGroup)
        {
            // A separator is added only when the menu already has items, a new group is requested
            // and this list has something to add, so no empty group or leading separator appears.
            if ((menu.Items.Count > 0) && (bStartNewGroup != false) && (this.Count > 0)) menu.Items.Add(new ToolStripSeparator());

            ToolStripMenuItem mi;

            for (int i = 0; i < this.Count; i++)
            {
                mi = new ToolStripMenuItem();
                mi.Text = this[i].Text;
                mi.Checked = this[i].Checked;
                mi.Click += this[i].Execute;

                if (this[i].Bitmap != null)
                {
                    mi.Image = this[i].Bitmap;
                    // The top-left pixel colour is treated as the bitmap's background and made
                    // transparent in the menu.
                    mi.ImageTransparentColor = this[i].Bitmap.GetPixel(0, 0);
                }

                menu.Items.Add(mi);
            }
        }
    }

	public class ActionCollector
	{
        public static void PopulateActionsFromParents(Control ctrl, List<UserActionList> actLists)
        {
            actLists.Clear();

            // The loop reads the parent before it moves up, so the starting control itself is
            // never asked for actions, only its ancestors.
            while (ctrl != null)
            {
                IUserActionProvider actProvider = ctrl.Parent as IUserActionProvider;
                ctrl = ctrl.Parent;

                UserActionList uaList = new UserActionList();

                if (actProvider != null)
                {
                    actProvider.PopulateActions(uaList);

                    // Only providers add a list, so the result holds one list per providing
                    // ancestor, nearest first.
                    actLists.Add(uaList);
                }
            }
        }


        public static List<IUserActionProvider> GetParentActionProviders(Control ctrl)
        {
            List<IUserActionProvider> res = new List<IUserActionProvider>();

            while (ctrl != null)
            {
                // Unlike PopulateActionsFromParents, the starting control itself is checked here.
                IUserActionProvider actProvider = ctrl as IUserActionProvider;

                if (actProvider != null)
                    res.Add(actProvider);

                ctrl = ctrl.Parent;
            }

            return res;
        }
    }
}
