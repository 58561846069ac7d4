/*
 * A node of a menu tree. It holds a name, an optional control type, a minimum UserLevel, its sub
 * items and a Parent link that addSubItem sets. Its state comes from an optional delegate.
 * Rectangle and Visible are layout results that MenuControl writes during each paint and reads
 * when hit-testing presses.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DeviceUtilityLibrary.GUI.Menu
{    
	/// <summary>
	/// Summary description for MenuControlItem.
	/// </summary>
	public class MenuControlItem
	{
        #region Fields

        protected string                                a_osName = null;
        public Type                                     UserControlType = null;

        public MenuControlItem                          Parent;

        /// <summary>
        /// Lowest ActiveUserLevel at which the item is listed; BASIC unless a constructor sets it.
        /// </summary>
        public UserLevel                                UserRole = UserLevel.BASIC;
        protected List<MenuControlItem>    a_oSubItems = new List<MenuControlItem>();

        /// <summary>
        /// A public field rather than a property, so callers can assign its X, Y, Width and Height
        /// in place; through a property those assignments to a struct copy would not compile.
        /// </summary>
        public Rectangle                                Rectangle = Rectangle.Empty;

        public bool                                     Visible = false;
        #endregion Fields

        public delegate MenuControlItemState itemStateDelegate();
        protected itemStateDelegate a_oItemStateDelegate = null;

        #region constructor
        public MenuControlItem(string p_osName, Type p_oUserControlType, itemStateDelegate p_oItemStateDelegate)
        {
            this.Name = p_osName;
            this.UserControlType = p_oUserControlType;
            this.a_oItemStateDelegate = p_oItemStateDelegate;
        }
        public MenuControlItem(string p_osName, Type p_oUserControlType)
        {
            this.Name = p_osName;
            this.UserControlType = p_oUserControlType;
        }
        public MenuControlItem(string p_osName, Type p_oUserControlType, itemStateDelegate p_oItemStateDelegate, UserLevel p_oUserRole)
        {
            this.Name = p_osName;
            this.UserControlType = p_oUserControlType;
            this.a_oItemStateDelegate = p_oItemStateDelegate;
            this.UserRole = p_oUserRole;
        }
        public MenuControlItem(string p_osName, Type p_oUserControlType, UserLevel p_oUserRole)
        {
            this.Name = p_osName;
            this.UserControlType = p_oUserControlType;            
            this.UserRole = p_oUserRole;
        }
        /// <summary>
        /// Sets the child's Parent to this node and returns the child, so calls can be nested to
        /// build deeper levels.
        /// </summary>
        public MenuControlItem addSubItem(MenuControlItem p_oMenuControlItem)
        {
            p_oMenuControlItem.Parent = this;
            this.a_oSubItems.Add(p_oMenuControlItem);
            return p_oMenuControlItem;
        }
        #endregion constructor

        #region properties
        public virtual List<MenuControlItem> SubItems
        {
            get
            {
                return this.a_oSubItems;
            }
        }
        public string Name
        {
            get
            {
                return this.a_osName;
            }
            set
            {
                this.a_osName = value;
            }
        }
        /// <summary>
        /// Joins the ancestors' names from the top down, each preceded by " :: ", and leaves out
        /// this item's own name. For C under B under A it gives " :: A :: B"; for a top node it
        /// gives "". If an exception occurs, its message is put in front of the path built so far.
        /// </summary>
        public string ActualPath
        {
            get
            {
                string osPath = "";
                try
                {
                    MenuControlItem oMenuControlItem = this.Parent;
                    while (oMenuControlItem != null)
                    {
                        osPath = oMenuControlItem.Name + osPath;
                        oMenuControlItem = oMenuControlItem.Parent;
                        osPath = " :: " + osPath;
                    }
                }
                catch (Exception e)
                {
                    osPath = e.Message + osPath;
                }
                return osPath;
            }
        }
        /// <summary>
        /// Returns NORMAL when there is no delegate, and DISABLED when the delegate throws, so a
        /// failing state check greys the item instead of breaking the paint.
        /// </summary>
        public virtual MenuControlItemState ItemState
        {            
            get
            {
                if (this.a_oItemStateDelegate != null)
                    try
                    {
                        return this.a_oItemStateDelegate();
                    }
                    catch (Exception)
                    {
                        return MenuControlItemState.DISABLED;
                    }
                else return MenuControlItemState.NORMAL;
            }
        }
        #endregion properties
	}
}
