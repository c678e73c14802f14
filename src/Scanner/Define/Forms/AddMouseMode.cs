/*
 * Places a new designer control: a left click drops the pending object into the container found
 * under the pointer, and the drag that follows runs through the inherited select-mode handlers in
 * ReSizeBR mode. Between clicks the unplaced object follows the pointer, and the cursor shows
 * whether that spot accepts it. The add and any resize form one designer command, opened in
 * MouseDown and closed in MouseUp, after which the designer returns to select mode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using PmtSoft.Windows.Forms;

using SelvaRa.Common;
using SelvaRa.Scanner.Define.Objects;
using SelvaRa.Scanner.Commands;
using SelvaRa.Scanner.Tools;
using SelvaRa.Scanner.Tools.GraphicTools;
using IContainerControl = SelvaRa.Scanner.Define.Objects.IContainerControl;

namespace SelvaRa.Scanner.Define.Forms
{
	internal class AddMouseMode : SelectMouseMode
	{
		private Type controlType;
		protected McControl newObject;
        private Vector oldSize;
        private bool added;

		public AddMouseMode(Type controlType)
		{
			cursor = McCursors.Pen;

            this.controlType = controlType;
            // The type must have a public parameterless constructor; otherwise GetConstructor
            // returns null and the Invoke call throws.
            newObject = (McControl)controlType.GetConstructor(Type.EmptyTypes).Invoke(null);

            newObject.InitNew();
		}

		public AddMouseMode(McControl newObject)
		{
			cursor = McCursors.Pen;

			this.newObject = newObject;
			controlType = newObject.GetType();
		}

		public override MainMouseMode Clone()
		{
			AddMouseMode result;

			if (newObject != null)
				result = new AddMouseMode(newObject);
			else
				result = new AddMouseMode(controlType);
			result.Designer = Designer;

			return result;
		}

		public override void MouseDown(MouseModeArgs e)
		{
			if (e.Button != MouseButtons.Left)
				return;

            Vector p = ViewController.ScreenToPage(new Point(e.X, e.Y));
			newObject.PageLocation = p;
			IContainerControl c = Designer.Document.Pages[Designer.PageNumber].FindParent(newObject);
			if (c != null && c.IsValidChild(newObject)
				&& newObject.IsValidParent(c as McControl))
			{
                // This runs before Add, so the count passed is the index the new field is about to
                // take.
                Designer.SetFieldDefault(c.Controls.Count, newObject as McField);
				c.Controls.Add(newObject);
				// The base name is the type name with its first letter lowercased, so McField
				// becomes mcField, and GetNewName produces the final name from it.
				newObject.Name = Designer.GetNewName(StringFunctions.LowerCase(controlType.Name.Substring(0, 1))
					+ controlType.Name.Substring(1));
				if (Designer.GridEnabled)
                    newObject.PageLocation = p.Quant(Designer.GridStep, Designer.GridStep);
				else
					newObject.PageLocation = p;
				oldSize = newObject.Size;
				Designer.BeginCommand();
				added = true;
				// Count - 1 is the slot just filled by the Add above, which tells undo where to
				// remove the object from.
				Designer.AddCommand(new AddCommand(newObject, c.Controls, c.Controls.Count - 1));
				drag = true;
				dragMode = DragMode.ReSizeBR;
				Selection.Select(newObject);
				resizeRect = newObject.Bounds;
				dragStartX = e.X;
				dragStartY = e.Y;
			}
			else
			{
                // A container that rejects the object shows a message; a click where no container
                // is found does nothing.
                if (c != null)
				    MsgBox.Show(string.Format(LocalizationManager.GetString("CommonStrings", "InvalidContainer"
					    , "{0} is not valid container for {1}"), c.GetType().Name, newObject.GetType().Name)
					    , PubVars.ProNameBrief,
					    MsgBoxButton.OK,
					    MsgBoxIcon.Information);
			}
		}

		public override void MouseMove(MouseModeArgs e)
		{
			if (e.Button == MouseButtons.Left)
				base.MouseMove(e);
			else
			{
				newObject.Location = ViewController.ScreenToPage(new Point(e.X, e.Y));

				IContainerControl c = Designer.Document.Pages[Designer.PageNumber].FindParent(newObject);
                if (c != null && c.IsValidChild(newObject) && newObject.IsValidParent(c as McControl))
                    cursor = McCursors.Pen;
                else
                    cursor = System.Windows.Forms.Cursors.No;
            }
		}

		public override void MouseUp(MouseModeArgs e)
		{
			base.MouseUp(e);
			Designer.MouseMode = MainMouseMode.Select;
			if (!added)
			{
				Designer.UpdateView();
				return;
			}
			added = false;
			// A zero width or height, as from a click with no drag, gets a default size of 2 by 1
			// centimetres.
			if (newObject.Size.Width == 0 || newObject.Size.Height == 0)
				newObject.Size = new Vector(2, 1).ConvertUnits(Unit.Centimeter, Unit.InternalUnit);
			if (Designer.GridEnabled)
				newObject.Size = newObject.Size.Quant(Designer.GridStep, Designer.GridStep);
			if (oldSize != newObject.Size)
				Designer.AddCommand(new ChangePropertyCommand(newObject, "Size", newObject.Size, oldSize));
			Designer.EndCommand();
			Designer.UpdateView();
		}
	}
}
