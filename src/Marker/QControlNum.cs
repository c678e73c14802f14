/*
 * Shows one question as a number label and a six-character upper-case text box that holds a
 * free-form answer. Value is the box's text. After each key release, text containing anything but
 * digits, '.', '-', '*' or '\' is rolled back with Undo. Key-down in the box goes only to
 * OnQKeyDown subscribers, and the background follows focus and the text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelvaRa.Common;
using System.Linq;

namespace SelvaRa.Marker
{
	public class QControlNum : QControlBase
	{
        public delegate void QKeyDownHandle(QControlNum s, KeyEventArgs e);
        QKeyDownHandle _keydown;

        public event QKeyDownHandle OnQKeyDown
        {
            add
            {
                _keydown += value;
            }
            remove
            {
                _keydown -= value;
            }
        }


		#region Designer 

		System.ComponentModel.IContainer components;
		private Label lblNumber;
        private TextBox txtNum;

		public QControlNum()
		{
			InitializeComponent();
		}

		public override int QNumber
		{
			get { return base.QNumber; }
			set { base.QNumber = value; }
		}

		public int NoOfAnswer
		{
			get { return PublicVars.CurPaperInfo.NoOfAnswers; }
		}

		/// <summary>
		/// Every index returns the one text box.
		/// </summary>
		public TextBox this[int i]
		{
			get
			{
                return txtNum;
            }
        }

		
		/// <summary>
		/// Nothing is hidden or moved here, so the row keeps its designed width.
		/// </summary>
		private void QControl_Load(object sender, EventArgs e)
		{
			
			this.lblNumber.Text = this.QNumber.AsString() + ".";
			if(this.UseGroup)
			{
				this.lblNumber.Text = "#" + this.lblNumber.Text;
			}
			this.PreviewKeyDown += new PreviewKeyDownEventHandler(QControl_PreviewKeyDown);
		}


		void QControl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			this.Focus();
			
		}


		private void A1_GotFocus(object sender, EventArgs e)
		{
			this.Focus();
		}


		private void BkPaint(bool focused)
		{
			if(focused)
			{
				this.BackColor= Color.Yellow;
				return;
			}
			// An empty box or a number leaves the background transparent.
			if(this.Value == "*".ToString())
			{
				this.BackColor = Color.Blue;
				return;
			}
			if(this.Value == "\\".ToString())
			{
				this.BackColor = Color.Green;
				return;
			}
			this.BackColor = Color.Transparent;
		}


		/// <summary>
		/// paint and defocus background
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Parent_MouseMove(object sender, MouseEventArgs e)
		{

			BkPaint(false);
		}
		#endregion

		public override string Value
		{
            get
            {
				return txtNum.Text;
				
			}
			set
			{
                txtNum.Text = value;
			}
		}

		/// <summary>
		/// Keydown 
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyDown(KeyEventArgs e)
		{
		}


		/// <summary>
		/// OnKeyDown is empty, so only OnQKeyDown subscribers act on the key. The text box still
		/// applies the key itself.
		/// </summary>
		private void A1_KeyDown(object sender, KeyEventArgs e)
		{
            if (_keydown != null)
            {
                _keydown(this, e);
            }
			OnKeyDown(e);
		}


		/// <summary>
		/// Only the label uses this handler, and the label is not a RadioButton, so a click just
		/// focuses the row.
		/// </summary>
		private void A1_Click(object sender, EventArgs e)
		{
			if(sender is RadioButton)
			{
				this.Value=((RadioButton)sender).Tag.AsString();
			}
			this.Focus();
		}


		/// <summary>
		/// Wired to the label's MouseUp and the row's own MouseDown. It focuses the row before
		/// reporting the mouse event.
		/// </summary>
		private void A1_MouseDown(object sender, MouseEventArgs e)
		{
			this.Focus();
			this.OnGotFocus(null);
			this.RaiseMouseEvent(this,e);
		
		}


		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			
		}


		private void QControl_Paint(object sender, PaintEventArgs e)
		{
			bool wl=this.Focused;
			foreach(Control c in Controls)
			{
				wl = wl || c.Focused;
			}
			BkPaint(wl);
		}

        private void txtNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            char ch = e.KeyChar;
            e.Handled = "0123456789-*\\".Contains(ch);
			if (!e.Handled)
            {
				txtNum.Text.Remove((int)ch);
			}
		}

		/// <summary>
		/// Runs after the key has already changed the text, so the check sees the edited contents.
		/// </summary>
		private void txtNum_KeyUp(object sender, KeyEventArgs e)
		{
            if (txtNum.Text.Any(ch => !"0123456789.-*\\".Contains(ch)))
            {
                txtNum.Undo();
                // The restored text is written back and the caret is moved to its end, so typing
                // continues after the last character.
                var text = txtNum.Text;
                txtNum.Text = "";
                txtNum.Text = text;
                txtNum.Select(text.Length, 0);
            }
		}

		#region Designer 

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblNumber = new System.Windows.Forms.Label();
			this.txtNum = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// lblNumber
			// 
			this.lblNumber.AutoSize = true;
			this.lblNumber.BackColor = System.Drawing.Color.Transparent;
			this.lblNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblNumber.ForeColor = System.Drawing.Color.Navy;
			this.lblNumber.Location = new System.Drawing.Point(-2, 3);
			this.lblNumber.Name = "lblNumber";
			this.lblNumber.Size = new System.Drawing.Size(32, 13);
			this.lblNumber.TabIndex = 7;
			this.lblNumber.Text = "100.";
			this.lblNumber.Click += new System.EventHandler(this.A1_Click);
			this.lblNumber.MouseUp += new System.Windows.Forms.MouseEventHandler(this.A1_MouseDown);
			// 
			// txtNum
			// 
			this.txtNum.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtNum.Location = new System.Drawing.Point(36, -1);
			this.txtNum.MaxLength = 6;
			this.txtNum.Name = "txtNum";
			this.txtNum.Size = new System.Drawing.Size(71, 20);
			this.txtNum.TabIndex = 8;
			this.txtNum.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtNum_KeyUp);
			this.txtNum.KeyDown += new System.Windows.Forms.KeyEventHandler(this.A1_KeyDown);
			// 
			// QControlNum
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.txtNum);
			this.Controls.Add(this.lblNumber);
			this.MinimumSize = new System.Drawing.Size(1, 16);
			this.Name = "QControlNum";
			this.Size = new System.Drawing.Size(172, 19);
			this.Load += new System.EventHandler(this.QControl_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.QControl_Paint);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.A1_MouseDown);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		#endregion

    }
}
