/*
 * Handles left-button mouse input on the designer surface: picking controls, lasso selection,
 * moving the selection and resizing the main control by its handles. MouseDown chooses one of
 * three gestures (handle resize, lasso or move) and stores its starting state in fields. MouseMove
 * either updates the cursor and lasso or applies incremental deltas, converted from screen pixels
 * to page units, straight to the controls. MouseUp records the net change as ChangePropertyCommand
 * entries grouped between BeginCommand and EndCommand. OnPaint reads the same fields to draw the
 * dotted lasso and the drag overlay.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SelvaRa.Scanner.Define.Objects;
using SelvaRa.Scanner.Commands;
using SelvaRa.Scanner.Tools.GraphicTools;
using SelvaRa.Scanner.Tools;


namespace SelvaRa.Scanner.Define.Forms
{
	internal class SelectMouseMode : MainMouseMode
	{
		/// <summary>
		/// Bounds of the main control when a resize starts; MouseUp compares the final bounds with
		/// it to decide whether to record a command.
		/// </summary>
		internal VectorRect resizeRectOld;
		/// <summary>
		/// Raw resize rectangle built up from each mouse delta; its width or height can go negative
		/// when an edge is dragged past the opposite one.
		/// </summary>
		internal VectorRect resizeRect;
		internal DragMode dragMode;
		internal bool drag;
		internal int dragStartX;
		internal int dragStartY;
		private Vector firstLocation;
		private PointF fromSelection;
		private PointF toSelection;
		private bool lassoMode;
		/// <summary>
		/// Unsnapped location built up during a move; snapping happens only when it is applied, so
		/// moves smaller than a grid step still add up.
		/// </summary>
		private Vector movePoint;
		/// <summary>
		/// Screen-space lasso rectangle read by GetControlList.
		/// </summary>
		RectangleF boundRect=RectangleF.Empty;
		ArrayList controlList;
		Type  controlType = null;

		public SelectMouseMode()
		{
			controlType = null;
			drag = false;
			dragMode = DragMode.None;
			lassoMode = false;
			controlList = new ArrayList();
			boundRect = System.Drawing.RectangleF.Empty ; 
			cursor = System.Windows.Forms.Cursors.Arrow ; 
		}
		public  SelectMouseMode(Type controlType)
		{
			this.controlType = null;
			drag = false;
			dragMode = DragMode.None;
			lassoMode = false;
			controlList = new ArrayList();
			boundRect = System.Drawing.RectangleF.Empty ; 
			cursor = McCursors.Pen;
			this.controlType = controlType ; 
		}

		/// <summary>
		/// The copy keeps Designer and controlType but starts with fresh drag and lasso state and
		/// the arrow cursor of the parameterless constructor.
		/// </summary>
		public override MainMouseMode Clone()
		{
			SelectMouseMode m = new SelectMouseMode();
			m.Designer = Designer;
			m.controlType = this.controlType;  
			return m; 
		}

		


		/// <summary>
		/// Walks the container tree recursively and adds each control whose screen bounds lie
		/// wholly inside boundRect; containers are entered whether or not they fit, so a child can
		/// be picked without its parent. Results are appended to controlList, which the caller
		/// clears.
		/// </summary>
		private void GetControlList( McContainer rr )
		{
			foreach (McControl cc in rr.Controls  ) 
			{
				if ( boundRect.Contains( ViewController.ObjectBounds2Screen(cc) ) )  
				{ 
					controlList.Add(cc ); 
				}
				if ( cc is McContainer )GetControlList( cc as McContainer ) ; 
			}
		}

		public override void MouseDown(MouseModeArgs e)
		{
			if (e.Button != MouseButtons.Left) return;

			bool isShiftDown = (e.Keys & Keys.Shift) != 0;
			bool isControlDown = (e.Keys & Keys.Control) != 0 ; 

			McControl o = ViewController.GetObjectAt(new Point(e.X, e.Y));
			McControl control = null;
			DragMode mode;

			Vector pagePoint = ViewController.ScreenToPage(new Vector(e.X, e.Y));
			// The 4-pixel hit tolerance is divided by ScaleFactor and zoom to turn it into page
			// units, so handles stay equally easy to hit at any zoom; ScaleFactor 2 at zoom 0.5
			// gives 4 units.
			if (Selection.IsControllerPoint(pagePoint, out control, out mode, 4/  ViewController.ScaleFactor/ViewController.Zoom.Scale))
			{
				Selection.Main = control;
				dragMode = mode;
				resizeRectOld = control.Bounds;
				resizeRect = control.Bounds;
				drag = true;
				dragStartX = e.X;
				dragStartY = e.Y;
				UpdateStatusBar();
				return;
			}
			// Holding Ctrl or pressing on the bare page starts a lasso at the click point instead
			// of picking.
			if (isControlDown    || o is McPage)
			{
				fromSelection = new PointF(e.X, e.Y);
				toSelection = new PointF(e.X, e.Y);
				lassoMode = true;
				return;
			}

			// An unselected object is passed to Select with the Shift flag, or alone when the page
			// is the main selection; a selected object that is not main becomes main, or goes to
			// Select with Shift; Shift on the main object passes it to Select when several are
			// selected, otherwise the current page is selected.
			if (o != null)
			{
				if  (!Selection.Selection.Contains(o))
				{
					if  (!	( Selection.Main is McPage)	) 
					   Selection.Select(o, isShiftDown);
					else 
						Selection.Select(o);
				}
				else if (Selection.Main != o)
				{
					if (!isShiftDown) Selection.Main = o;
					else Selection.Select(o, isShiftDown);
				}
				else if (isShiftDown)
				{
					if (Selection.Selection.Count > 1)
						Selection.Select(o, isShiftDown);
					else
						Selection.Select(Designer.Document.Pages[Designer.PageNumber]);
				}
				// A move drag starts whenever anything is selected; firstLocation keeps the
				// starting point so MouseUp can compute the net offset.
				if (Selection.Selection.Count > 0)
				{
					drag = true;
					firstLocation = Selection.Main.Location;
					movePoint = Selection.Main.Location;
					dragMode = DragMode.Move;
					dragStartX = e.X;
					dragStartY = e.Y;
					UpdateStatusBar();
					Designer.UpdateView();
				}
			}
		}

		
		public override void MouseMove(MouseModeArgs e)
		{
			McControl co;
			if (!drag)
			{
				Vector pagePoint = ViewController.ScreenToPage(new Vector(e.X, e.Y));
				DragMode m;
				if (Selection.IsControllerPoint(pagePoint, out co, out m, 4/  ViewController.ScaleFactor/ViewController.Zoom.Scale))
				{
					switch (m)
					{
						case DragMode.ReSizeT:
							cursor = Cursors.SizeNS;
							break;
						case DragMode.ReSizeL:
							cursor = Cursors.SizeWE;
							break;
						case DragMode.ReSizeR:
							cursor = Cursors.SizeWE;
							break;
						case DragMode.ReSizeB:
							cursor = Cursors.SizeNS;
							break;
						case DragMode.ReSizeTL:
							cursor = Cursors.SizeNWSE;
							break;
						case DragMode.ReSizeTR:
							cursor = Cursors.SizeNESW;
							break;
						case DragMode.ReSizeBL:
							cursor = Cursors.SizeNESW;
							break;
						case DragMode.ReSizeBR:
							cursor = Cursors.SizeNWSE;
							break;
					}
					return;
				}

				if (lassoMode)
				{
					toSelection = new PointF(e.X, e.Y);
					Designer.InvalidateView();
				}

				// co is reassigned here, so the status text at the end names the object under the
				// pointer.
				co = ViewController.GetObjectAt(new Point(e.X, e.Y));
				if (co is McPage || !Selection.Selection.Contains(co))
					cursor = Cursors.Arrow;
				else
					cursor = Cursors.SizeAll;
			}
			else
			{
				if (dragMode == DragMode.Move)
				{
					// Pixel delta since the last event, converted to page units; 10 px at
					// ScaleFactor 2 and zoom 1 adds 5 to movePoint. dragStartX/Y are reset after
					// each step, so deltas are incremental.
					float newX = (e.X - dragStartX) / ViewController.ScaleFactor / ViewController.Zoom.Scale;
					float newY = (e.Y - dragStartY) / ViewController.ScaleFactor / ViewController.Zoom.Scale;
					if (newX != 0 || newY != 0)
					{
						movePoint += new Vector(newX, newY);
						if (Designer.GridEnabled)
						{
							// Selection.Move gets a target location for the main control, snapped
							// to the grid here.
							Selection.Move(movePoint.Quant(Designer.GridStep, Designer.GridStep));
						}
						else
						{
							Selection.Move(movePoint);
						}
						dragStartX = e.X;
						dragStartY = e.Y;
						UpdateStatusBar();
						Designer.UpdateView();
					}
				}
				else if (dragMode == DragMode.Copy)
				{
					// A copy drag changes nothing while the mouse moves.
					return;
				}
				else
				{
					float dx = (e.X - dragStartX) / ViewController.ScaleFactor / ViewController.Zoom.Scale;
					float dy = (e.Y - dragStartY) / ViewController.ScaleFactor / ViewController.Zoom.Scale;

					// Right and bottom handles grow width or height; left and top handles move the
					// origin and shrink the size by the same delta so the opposite edge stays put.
					// ReSizeTL with dx 3, dy -2 gives X+3, Width-3, Y-2, Height+2.
					if (dragMode == DragMode.ReSizeR || dragMode == DragMode.ReSizeTR || dragMode == DragMode.ReSizeBR)
						resizeRect.Width += dx;
					if (dragMode == DragMode.ReSizeL || dragMode == DragMode.ReSizeTL || dragMode == DragMode.ReSizeBL)
					{
						resizeRect.X += dx;
						resizeRect.Width -= dx;
					}
					if (dragMode == DragMode.ReSizeB || dragMode == DragMode.ReSizeBR || dragMode == DragMode.ReSizeBL)
						resizeRect.Height += dy;
					if (dragMode == DragMode.ReSizeT || dragMode == DragMode.ReSizeTR || dragMode == DragMode.ReSizeTL)
					{
						resizeRect.Y += dy;
						resizeRect.Height -= dy;
					}
					// resizeRect may hold a negative width or height once an edge is dragged past
					// its opposite; PositiveRectangle normalizes only the applied bounds, while
					// resizeRect keeps the raw value so later deltas accumulate correctly.
					VectorRect newBounds = resizeRect.PositiveRectangle();
					if (!Designer.GridEnabled)
						Selection.Main.Bounds = newBounds;
					else
					{
						// Snapping follows the handle's axes: X is snapped for any handle with a
						// horizontal part and Y for any with a vertical part, so ReSizeT and
						// ReSizeB leave X as it is.
						if (dragMode == DragMode.ReSizeR || dragMode == DragMode.ReSizeL || dragMode == DragMode.ReSizeBL || dragMode == DragMode.ReSizeBR || dragMode == DragMode.ReSizeTL || dragMode == DragMode.ReSizeTR)
							newBounds = newBounds.QuantX(Designer.GridStep);
						if (dragMode == DragMode.ReSizeT || dragMode == DragMode.ReSizeB || dragMode == DragMode.ReSizeBL || dragMode == DragMode.ReSizeBR || dragMode == DragMode.ReSizeTL || dragMode == DragMode.ReSizeTR)
							newBounds = newBounds.QuantY(Designer.GridStep);
						Selection.Main.Bounds = newBounds;
					}
					dragStartX = e.X;
					dragStartY = e.Y;
					UpdateStatusBar();
					Designer.UpdateView();
				}
				return;
			}

			if (co != null)
				Designer.SetStatusText(co.Name);
			else
				Designer.SetStatusText("");
		}

		public override void MouseUp(MouseModeArgs e)
		{
			// Every command from one gesture is grouped between BeginCommand and EndCommand.
			Designer.BeginCommand();
			if (lassoMode)
			{
				// A lasso with no size counts as a click; it selects only if the page is under the
				// pointer.
				if ((toSelection = new Point(e.X, e.Y)).X - fromSelection.X == 0 && toSelection.Y - fromSelection.Y == 0)
				{
					McControl  o = ViewController.GetObjectAt(new Point(e.X, e.Y ));
					if (o is McPage )
					{
						Selection.Select( o);
					}
				}
				else
				{
					toSelection = new PointF(e.X, e.Y);
					// Without Shift the lasso replaces the selection; with Shift it adds to it.
					SelectObjects((e.Keys & Keys.Shift) == 0);
				}
				lassoMode = false;
			}
			if (drag)
			{
				if (dragMode != DragMode.Move)
				{
					// MouseMove set Bounds directly, so one command holding the new and old bounds
					// is recorded here.
					if (resizeRectOld != Selection.Main.Bounds)
						Designer.AddCommand(new ChangePropertyCommand(Selection.Main, "Bounds", Selection.Main.Bounds, resizeRectOld));
				}
				else
				{
					Vector moveVector;
					// Snaps the same way as the last MouseMove so the net offset matches what was
					// applied; each command pairs a control's current location with its pre-drag
					// location.
					if (Designer.GridEnabled)
						moveVector = movePoint.Quant(Designer.GridStep, Designer.GridStep) - firstLocation;
					else
						moveVector = movePoint - firstLocation;
					if (!moveVector.IsEmpty)
					{
						foreach (McControl cc in  Selection.Selection  )
						{
							Designer.AddCommand(new ChangePropertyCommand(cc, "Location",   cc.Location , cc.Location  - moveVector  ));
						}
					}
				}
				drag = false;
			}
			Designer.EndCommand();

			Designer.UpdateView();
		}

		/// <summary>
		/// Normalizes the two corners: (50,40) to (10,60) gives x 10, y 40, w 40, h 20. If nothing
		/// is inside, the current page is selected when clearing or when the selection is empty.
		/// </summary>
		private void SelectObjects(bool clearSelection)
		{
			float x = (float)Math.Min(fromSelection.X, toSelection.X);
			float y = (float)Math.Min(fromSelection.Y, toSelection.Y);
			float w = (float)Math.Abs(toSelection.X - fromSelection.X);
			float h = (float)Math.Abs(toSelection.Y - fromSelection.Y);
			McPage cp  = ViewController.Document.Pages[ViewController.PageNumber];
			boundRect = new RectangleF(  x,   y, w,h );
			GetControlList(cp);
			if (controlList.Count > 0)
			{
				if (clearSelection)
					Selection.Select((McControl[])controlList.ToArray(typeof(McControl)));
				else
					Selection.AddRange((McControl[])controlList.ToArray(typeof(McControl)));
				controlList.Clear();
			}
			else
			{
				if ((Selection.IsEmpty) | clearSelection)
					Selection.Select((McControl)Designer.CurrentPage);
			}
		}

		/// <summary>
		/// Shows selection bounds converted from internal units to the document's metric unit,
		/// using localized format strings with the given fallbacks.
		/// </summary>
		private void UpdateStatusBar()
		{
			if (!Selection.IsEmpty)
			{
				VectorRect r1 = Selection.SelectionBounds;
				VectorRect r = r1.ConvertUnits( Scanner.Tools.GraphicTools.Unit.InternalUnit , Designer.Document.MetricUnit ) ; 
				string   s = LocalizationManager.GetString("McDesigner", "NumFormat", "#####0.000");
				Designer.SetStatusText(string.Format(LocalizationManager.GetString("McDesigner","LocationSizePattern","Location ({0}; {1}) Size ({2}; {3})"),
					new object[]{r.X.ToString(s), r.Y.ToString(s),r.Width.ToString(s),r.Height.ToString(s)}));
			}
			else
				Designer.SetStatusText("");
		}

		/// <summary>
		/// Draws in screen coordinates over the rendered view.
		/// </summary>
		public override void OnPaint( PaintEventArgs e)
		{
			if (lassoMode)
			{
				using( Pen lassoPen=new Pen(Color.Black ) )
				{
					lassoPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
					float x = Math.Min(fromSelection.X, toSelection.X);
					float y = Math.Min(fromSelection.Y, toSelection.Y);
					float w = Math.Abs(toSelection.X - fromSelection.X);
					float h = Math.Abs(toSelection.Y - fromSelection.Y);
					e.Graphics.DrawRectangle(lassoPen, x, y, w, h);
				}
			}
			if (drag)
			{
				foreach (McControl cc in this.Selection.Selection)
				{
					if (!(cc is McPage))
					{
						VectorRect bounds = ViewController.ObjectBounds2Screen(cc);
						using (HatchBrush hb = new HatchBrush(HatchStyle.Percent25, Color.FromArgb(128,Color.Black),Color.FromArgb(128,Color.White) ))
						{
							e.Graphics.FillRectangle(hb, bounds);
						}
						// Red guide lines run across the whole client area at each edge of the
						// dragged control.
						e.Graphics.DrawLine(Pens.Red, bounds.Left, 0, bounds.Left, ViewController.ClientSize.Height);
						e.Graphics.DrawLine(Pens.Red, bounds.Right, 0, bounds.Right, ViewController.ClientSize.Height);
						e.Graphics.DrawLine(Pens.Red, 0, bounds.Top, ViewController.ClientSize.Width, bounds.Top);
						e.Graphics.DrawLine(Pens.Red, 0, bounds.Bottom, ViewController.ClientSize.Width, bounds.Bottom);
					}
				}
			}
		}



	}
}
