/*
 * A value text box that edits through an overlaid EditValueField child instead of accepting typing
 * itself. A click or activateOnScreenEditing creates the field, shows the input panel and focuses
 * the field. When the field raises EditDoneEvent, the handler hides the panel and removes the
 * field. If the content changed, it also copies the new text and calls ChangeValue. The inherited
 * EditField is non-null only while an edit is open.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using DeviceUtilityLibrary.GUI.OnScreenKeyboard;

namespace DeviceUtilityLibrary.GUI.ValueControls
{
    public sealed class EditValueBox : ValueTextBox
    {

        private eOnScreenKeyboardLayout a_enKeyboardLayout = eOnScreenKeyboardLayout.NUMERIC;

        [DefaultValue( eOnScreenKeyboardLayout.NUMERIC )]
        public eOnScreenKeyboardLayout KeyboardLayout
        {
            get
            {
                return a_enKeyboardLayout;
            }
            set
            {
                a_enKeyboardLayout = value;
            }
        }

        public EditValueBox()
        {
        }

        public void activateOnScreenEditing()
        {
            this.Focus();
            doActivateOnScreenEditing();
        }

        private void doActivateOnScreenEditing()
        {
            // This guard stops a second click during an open edit from stacking another field on
            // top.
            if ( this.EditField == null )
            {
                EditValueField l_oField = new EditValueField( this );
                l_oField.EditDoneEvent += new EditDoneDelegate( editDoneHandler );

                this.EditField = l_oField;

                this.Controls.Add( this.EditField );
                
                ValueTextBox.showInputPanel(this);

                this.EditField.BringToFront();
                this.EditField.Focus();

                this.Refresh();
            }
        }

        private void editDoneHandler( object sender, EditDoneEventArgs e )
        {
            ValueTextBox.hideInputPanel();

            if ( this.EditField != null )
            {
                ( ( EditValueField )this.EditField ).EditDoneEvent -= new EditDoneDelegate( editDoneHandler );

                this.EditField.Hide();
                this.Controls.Remove( this.EditField );

                this.Refresh();

                this.EditField = null;
            }

            if ( e.ContentChanged )
            {
                // Text is set before ChangeValue so the change sees the edited content. When the
                // content is unchanged, both are left untouched.
                this.Text = e.NewContent;
                this.ChangeValue();
            }
        }
        protected override void OnClick( EventArgs e )
        {
            doActivateOnScreenEditing();
        }

        protected override void OnGotFocus( EventArgs e )
        {
            // don't call ValueControl.OnGotFocus
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
