/*
 * Holds the state shared by the answer row controls: the answer text in Value, the question
 * number, and whether the number is shown as part of a group. Value and QNumber are virtual, so a
 * row can keep the answer in its own child controls.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelvaRa.Marker
{
    public class QControlBase : UserControl
    {
        public QControlBase()
        {
            InitializeComponent();
        }

        public virtual string Value
        {
            get;
            set;
        }

        public virtual int QNumber
        {
            get;
            set;
        }
        public bool UseGroup
        {
            get;
            set;
        }

        #region Component Designer generated code

        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
