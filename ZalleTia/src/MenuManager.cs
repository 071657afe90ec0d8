using System;
using System.Collections.Generic;
using System.Windows.Forms;

// manages the 2 menu buttons.
namespace ZalleTia
{
    /// <summary>
    /// Keeps two top-level menu items. Index 0 is the left button and index 1 is the right
    /// container, whose items can be swapped into the left slot.
    /// </summary>
    class MenuManager
    {
        private List<MenuItem> originalRightMenuItemList = null; //keep a list of the original items in the right menu button       
        private MainMenu mainMenu;

        public MenuManager(MainMenu mainMenu, MenuItem selectionItem)
        {
            this.mainMenu = mainMenu;
            originalRightMenuItemList = new List<MenuItem>();

            // Assumes the main menu already has at least two top-level items, with the right
            // button at index 1.
            MenuItem rightMenuContainer = mainMenu.MenuItems[1];

            foreach (MenuItem curItem in rightMenuContainer.MenuItems)
            {
                // Separators are kept so they return to the right menu in their original place,
                // but they get no entry in the selection submenu.
                originalRightMenuItemList.Add(curItem);

                // skip the "-"
                if (curItem.Text != "-")
                {
                    MenuItem newItem = new MenuItem();
                    newItem.Text = curItem.Text;
                    newItem.Click += new System.EventHandler(this.ChangeLeftButton_Click);
                    selectionItem.MenuItems.Add(newItem);
                }

            }
        }

        // pass it the menu item, then you can change the left menu by calling SetNewLeftMenuButton
        private void ChangeLeftButton_Click(Object sender, EventArgs e)
        {
            MenuItem menuItem = (MenuItem)sender;

            // The clicked text must exactly match an original item's text, or nothing changes.
            this.SetNewLeftMenuButton(menuItem.Text);
        }

        //sets the new left menu item to the beginning of the menu items container
        public bool SetNewLeftMenuButton(string newLeftMenuItemText)
        {
            // iterate through original items to find the new left item
            foreach(MenuItem curItem in originalRightMenuItemList)
            {
                if (curItem.Text == newLeftMenuItemText)
                {
                    // we found the new left menu button.  Get the current right menu container
                    MenuItem rightMenuContainer = mainMenu.MenuItems[1];

                    // clear the containers
                    mainMenu.MenuItems.Clear();
                    // Clearing detaches every item so the originals can be re-added in their first
                    // order.
                    rightMenuContainer.MenuItems.Clear();

                    // add the 2 root menu item containers back into the main menu
                    mainMenu.MenuItems.Add(curItem);
                    mainMenu.MenuItems.Add(rightMenuContainer);
                    
                    // add the original menu items back into the rightmenu container except the one we are adding to the main menu
                    foreach(MenuItem rightMenuItem in originalRightMenuItemList)
                    {
                        // The left item present at startup is not in this list, so once it is
                        // replaced it never comes back.
                        if (rightMenuItem != curItem)
                        {
                            rightMenuContainer.MenuItems.Add(rightMenuItem);
                        }
                    }

                    // If several originals share the same text, the first match wins.
                    return true;
                }
            }

            // not found
            return false;
        }
    }
}
