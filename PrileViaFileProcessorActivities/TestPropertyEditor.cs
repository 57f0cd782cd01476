/*
 * UITypeEditor that, when a designer asks it to edit a property value, shows a message box and
 * then defers to the base editor, which returns the value unchanged; the class demands full trust
 * from its callers.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Security.Permissions;
using System.Windows.Forms;

namespace PrileVia.FileProcessor.Activities
{
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    class TestPropertyEditor : UITypeEditor
    {
        public TestPropertyEditor()
            : base()
        {
        }

        public override object EditValue(ITypeDescriptorContext context,
            System.IServiceProvider provider, object value)
        {
            System.Windows.Forms.MessageBox.Show("This is the test editor");
            

            return base.EditValue(context, provider, value);
        }       
        
        public override void PaintValue(PaintValueEventArgs e) 
        {
            base.PaintValue(e);
        }
    } 
}
