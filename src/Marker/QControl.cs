/*
 * Shows one question's answer row: a number label and radio buttons whose Tags "A" to "E", "*" and
 * "\" are the possible answers. Load hides the letters beyond the paper's answer count and slides
 * the "*" and "\" buttons left into the gap. Value reads and sets the checked button. Clicks and
 * accepted keys both go through Value, and key presses reach OnQKeyDown subscribers first. The
 * background colour follows focus and Value.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using SelvaRa.Common;

namespace SelvaRa.Marker
{
	public class QControl : QControlBase
	{
        public delegate void QKeyDownHandle(QControl s, KeyEventArgs e);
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
		private RadioButton A5;
		private RadioButton A4;
		private RadioButton A3;
		private RadioButton A2;
		private RadioButton A1;
		private RadioButton A7;
		private RadioButton A6;
		private Label lblNumber;

		public QControl()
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
		/// Index 0 to 6 gives A1..A7, in tag order A to E, then "*", then "\". Indexes above
		/// NoOfAnswer + 1, or below 0, give null.
		/// </summary>
		public RadioButton this[int i]
		{
			get
			{
				if (i > NoOfAnswer + 1)
				{
					return null;
				}
				if ( i==0 )
				{
					return this.A1;
				}
				if (i == 1)
				{
					return this.A2;
				}
				if (i == 2)
				{
					return this.A3;
				}
				if (i == 3)
				{
					return this.A4;
				}
				if (i == 4)
				{
					return this.A5;
				}
				if (i == 5)
				{
					return this.A6;
				}
				if (i == 6)
				{
					return this.A7;
				}
				return null;
			}
		}
		
		private void QControl_Load(object sender, EventArgs e)
		{
			System.Collections.ArrayList al=new System.Collections.ArrayList(){this.A1,this.A2,this.A3,this.A4,this.A5,this.A6,this.A7};

			// Hides and disables the letter buttons from NoOfAnswer up to index 4, so with 3
			// answers D and E go.
			for(int i=NoOfAnswer;i<5;i++)
			{
				((Control) al[i]).Visible=false;
				((Control) al[i]).Enabled=false;
			}
			((Control) al[6]).Location = ((Control) al[NoOfAnswer+1]).Location;
			((Control) al[5]).Location = ((Control) al[NoOfAnswer]).Location;
			// A7 takes A6's slot before A6 moves. With 4 answers, A7 lands at x 129 and A6 at x
			// 109, and the width becomes 129 + 14 = 143.
			this.Width= ((Control) al[6]).Left+((Control) al[6]).Width;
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


		/// <summary>
		/// Focus comes first: yellow when focused, then blue for "*", green for "\", otherwise
		/// transparent.
		/// </summary>
		private void BkPaint(bool focused)
		{
			if(focused)
			{
				this.BackColor= Color.Yellow;
				return;
			}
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

		/// <summary>
		/// Returns the Tag of the first checked button in Controls order, or "\" when no button is
		/// checked.
		/// </summary>
		public override string Value
		{
			get
			{
				foreach(Control c in this.Controls)
				{
					if(c is RadioButton)
					{
						RadioButton rb=(RadioButton) c;
						if (rb.Checked)
						{
							return rb.Tag.AsString();
						}
						
					}
				}
				return "\\".ToString();
			}
			set
			{
				// A value that matches no Tag unchecks every button, and the getter then reads
				// back "\".
				foreach(Control c in this.Controls)
				{
					if(c is RadioButton)
					{
						RadioButton rb=(RadioButton) c;
						if(rb.Tag.AsString()==value)
						{
							rb.Checked=true;
						}

						else
						{
							rb.Checked=false;
						}
					}
				}
			}
		}

		/// <summary>
		/// Keydown 
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyDown(KeyEventArgs e)
		{
				// Only keys whose upper-cased character is listed here change the answer or
				// repaint.
				const string accKey="ABCDE*-MN12345";

				if((accKey.IndexOf(((char) e.KeyValue).AsString().UpperCase()))>=0 )
				{
					// With 4 answers, 'c' or 'C' gives "C", but 'E' does nothing.
					if((e.KeyValue>=(int)'A' && e.KeyValue<=(int)'A' -1 + this.NoOfAnswer)||
						(e.KeyValue>=(int)'a' && e.KeyValue<=(int)'a'-1+ this.NoOfAnswer))
					{
						this.Value=((char) e.KeyValue).AsString().UpperCase();
					}
					// Adding 16 maps digits to letters: '1' (49) becomes 'A' (65), and '3' becomes
					// 'C'.
					if(e.KeyValue>=(int)'0' && e.KeyValue<=(int)'0' + this.NoOfAnswer)
					{
						this.Value=((char) (e.KeyValue+16)).AsString();
					}
					if(((char) e.KeyValue).AsString().UpperCase()=="N")
					{
						this.Value="\\".ToString();
					}
					if(((char) e.KeyValue).AsString().UpperCase()=="M")
					{
						this.Value="*".ToString();
					}
					// Repaints as unfocused so the colour reflects the new Value at once.
					Parent_MouseMove(null,null);
				}
		}


		/// <summary>
		/// Shared KeyDown handler of all the radio buttons: subscribers see the key before it
		/// changes Value.
		/// </summary>
		private void A1_KeyDown(object sender, KeyEventArgs e)
		{
            if (_keydown != null)
            {
                _keydown(this, e);
            }
			OnKeyDown(e);
		}


		private void A1_Click(object sender, EventArgs e)
		{
			if(sender is RadioButton)
			{
				this.Value=((RadioButton)sender).Tag.AsString();
			}
			this.Focus();
		}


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


		/// <summary>
		/// The row counts as focused if it or any of its children has focus.
		/// </summary>
		private void QControl_Paint(object sender, PaintEventArgs e)
		{
			bool wl=this.Focused;
			foreach(Control c in Controls)
			{
				wl = wl || c.Focused;
			}
			BkPaint(wl);
			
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
			this.A5 = new System.Windows.Forms.RadioButton();
			this.A4 = new System.Windows.Forms.RadioButton();
			this.A3 = new System.Windows.Forms.RadioButton();
			this.A2 = new System.Windows.Forms.RadioButton();
			this.A1 = new System.Windows.Forms.RadioButton();
			this.A7 = new System.Windows.Forms.RadioButton();
			this.A6 = new System.Windows.Forms.RadioButton();
			this.lblNumber = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// A5
			// 
			this.A5.AutoSize = true;
			this.A5.BackColor = System.Drawing.Color.Transparent;
			this.A5.Location = new System.Drawing.Point(109, 3);
			this.A5.Name = "A5";
			this.A5.Size = new System.Drawing.Size(14, 13);
			this.A5.TabIndex = 4;
			this.A5.Tag = "E";
			this.A5.UseVisualStyleBackColor = false;
			this.A5.Click += new System.EventHandler(this.A1_Click);
			this.A5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.A1_MouseDown);
			this.A5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.A1_KeyDown);
			// 
			// A4
			// 
			this.A4.AutoSize = true;
			this.A4.BackColor = System.Drawing.Color.Transparent;
			this.A4.Location = new System.Drawing.Point(89, 3);
			this.A4.Name = "A4";
			this.A4.Size = new System.Drawing.Size(14, 13);
			this.A4.TabIndex = 3;
			this.A4.Tag = "D";
			this.A4.UseVisualStyleBackColor = false;
			this.A4.Click += new System.EventHandler(this.A1_Click);
			this.A4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.A1_MouseDown);
			this.A4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.A1_KeyDown);
			// 
			// A3
			// 
			this.A3.AutoSize = true;
			this.A3.BackColor = System.Drawing.Color.Transparent;
			this.A3.Location = new System.Drawing.Point(69, 3);
			this.A3.Name = "A3";
			this.A3.Size = new System.Drawing.Size(14, 13);
			this.A3.TabIndex = 2;
			this.A3.Tag = "C";
			this.A3.UseVisualStyleBackColor = false;
			this.A3.Click += new System.EventHandler(this.A1_Click);
			this.A3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.A1_MouseDown);
			this.A3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.A1_KeyDown);
			// 
			// A2
			// 
			this.A2.AutoSize = true;
			this.A2.BackColor = System.Drawing.Color.Transparent;
			this.A2.Location = new System.Drawing.Point(49, 3);
			this.A2.Name = "A2";
			this.A2.Size = new System.Drawing.Size(14, 13);
			this.A2.TabIndex = 1;
			this.A2.Tag = "B";
			this.A2.UseVisualStyleBackColor = false;
			this.A2.Click += new System.EventHandler(this.A1_Click);
			this.A2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.A1_MouseDown);
			this.A2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.A1_KeyDown);
			// 
			// A1
			// 
			this.A1.AutoSize = true;
			this.A1.BackColor = System.Drawing.Color.Transparent;
			this.A1.Location = new System.Drawing.Point(29, 3);
			this.A1.Name = "A1";
			this.A1.Size = new System.Drawing.Size(14, 13);
			this.A1.TabIndex = 0;
			this.A1.Tag = "A";
			this.A1.UseVisualStyleBackColor = false;
			this.A1.Click += new System.EventHandler(this.A1_Click);
			this.A1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.A1_MouseDown);
			this.A1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.A1_KeyDown);
			// 
			// A7
			// 
			this.A7.AutoSize = true;
			this.A7.BackColor = System.Drawing.Color.Transparent;
			this.A7.Checked = true;
			this.A7.Location = new System.Drawing.Point(149, 3);
			this.A7.Name = "A7";
			this.A7.Size = new System.Drawing.Size(14, 13);
			this.A7.TabIndex = 6;
			this.A7.TabStop = true;
			this.A7.Tag = "\\";
			this.A7.UseVisualStyleBackColor = false;
			this.A7.Click += new System.EventHandler(this.A1_Click);
			this.A7.MouseUp += new System.Windows.Forms.MouseEventHandler(this.A1_MouseDown);
			this.A7.KeyDown += new System.Windows.Forms.KeyEventHandler(this.A1_KeyDown);
			// 
			// A6
			// 
			this.A6.AutoSize = true;
			this.A6.BackColor = System.Drawing.Color.Transparent;
			this.A6.Location = new System.Drawing.Point(129, 3);
			this.A6.Name = "A6";
			this.A6.Size = new System.Drawing.Size(14, 13);
			this.A6.TabIndex = 5;
			this.A6.Tag = "*";
			this.A6.UseVisualStyleBackColor = false;
			this.A6.Click += new System.EventHandler(this.A1_Click);
			this.A6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.A1_MouseDown);
			this.A6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.A1_KeyDown);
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
			// QControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.A7);
			this.Controls.Add(this.A6);
			this.Controls.Add(this.A5);
			this.Controls.Add(this.A4);
			this.Controls.Add(this.A3);
			this.Controls.Add(this.A2);
			this.Controls.Add(this.A1);
			this.Controls.Add(this.lblNumber);
			this.MinimumSize = new System.Drawing.Size(1, 16);
			this.Name = "QControl";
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
