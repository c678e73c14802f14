/*
 * Keeps an ordered list of selected controls whose last entry is the main one, and raises Changed
 * after edits. Add, Remove, Clear, the Select overloads and the Main setter edit the list;
 * AddRange uses addRange to suppress per-item events and raises once at the end. Next and Prev
 * rotate which control is main. When no control is selected, SelectedObject can still hold one
 * other object, which SelectedObjects then returns. IsControllerPoint hit-tests the resize handles
 * of selected controls.
 */
using System;
using SelvaRa.Scanner.Define.Objects;
using SelvaRa.Scanner.Tools.GraphicTools;

namespace SelvaRa.Scanner.Define.Forms
{
	/// <summary>
	/// This class serves for logical grouping of the reports objects
	/// </summary>
	public class SelectionGroup
	{
		/// <summary>
		/// True while AddRange runs, so Add skips raising Changed for each item.
		/// </summary>
		private bool addRange;
		/// <summary>
		/// A non-control object reported as selected when no control is; adding a control, or
		/// clearing a non-empty selection, resets it to null.
		/// </summary>
		private object selectedObject;
		private McControlCollection selectedObjects;

		#region Events
		public event EventHandler Changed;
		#endregion

		#region Constructors
		public SelectionGroup()
		{
			selectedObjects = new McControlCollection();
			selectedObject = null;
			addRange = false;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Duplicates are ignored, and a newly added control, being last, becomes Main.
		/// </summary>
		public void Add(McControl control)
		{
			if (!selectedObjects.Contains(control))
			{
				selectedObjects.Add(control);
				selectedObject = null;
				if (!addRange)
				{
					RaiseSelectedChanged();
				}
			}
		}

		public void AddRange(McControl[] controls)
		{
			addRange = true;
			foreach (McControl o in controls)
			{
				Add(o);
			}
			addRange = false;
			RaiseSelectedChanged();
		}

		public void Clear()
		{
			if (!IsEmpty)
			{
				selectedObjects.Clear();
				selectedObject = null;
				RaiseSelectedChanged();
			}
		}

		/// <summary>
		/// For each selected control other than a page, the handles are tested in the order
		/// bottom-right, bottom, bottom-left, right, left, top-right, top, top-left; the first hit
		/// wins and reports its control and resize mode.
		/// </summary>
		internal bool IsControllerPoint(Vector dest, out McControl c, out DragMode t, float rad)
		{
			foreach (McControl o in selectedObjects)
			{
				if (!(o is McPage))
				{
					VectorRect r = o.PageBounds;
					Vector p = r.BottomRight;
					if (TestControllerPoint(p, dest, rad))
					{
						c = o;
						t = DragMode.ReSizeBR;
						return true;
					}
					else
					{
						p = r.BottomCenter;
						if (TestControllerPoint(p, dest, rad))
						{
							c = o;
							t = DragMode.ReSizeB;
							return true;
						}
						else
						{
							p = r.BottomLeft;
							if (TestControllerPoint(p, dest, rad))
							{
								c = o;
								t = DragMode.ReSizeBL;
								return true;
							}
							else
							{
								p = r.RightCenter;
								if (TestControllerPoint(p, dest, rad))
								{
									c = o;
									t = DragMode.ReSizeR;
									return true;
								}
								else
								{
									p = r.LeftCenter;
									if (TestControllerPoint(p, dest, rad))
									{
										c = o;
										t = DragMode.ReSizeL;
										return true;
									}
									else
									{
										p = r.TopRight;
										if (TestControllerPoint(p, dest, rad))
										{
											c = o;
											t = DragMode.ReSizeTR;
											return true;
										}
										else
										{
											p = r.TopCenter;
											if (TestControllerPoint(p, dest, rad))
											{
												c = o;
												t = DragMode.ReSizeT;
												return true;
											}
											else
											{
												p = r.TopLeft;
												if (TestControllerPoint(p, dest, rad))
												{
													c = o;
													t = DragMode.ReSizeTL;
													return true;
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			t = DragMode.None;
			c = null;
			return false;
		}

		public void Move(Vector mainPosition)
		{
			// Main must exist, since its location is read. The offset from Main's position to the
			// target moves every control in MainSelection, Main included: moving Main from (5,5)
			// to (8,5) gives (3,0), so each sibling also shifts right by 3.
			Vector d = mainPosition - Main.Location;
			foreach (McControl o in MainSelection)
			{
				o.Location += d;
			}
		}

		/// <summary>
		/// Making the first control main moves it to the end, rotating the list forward by one:
		/// [A,B,C] becomes [B,C,A].
		/// </summary>
		internal void Next()
		{
			if (Selection.Count > 0)
			{
				Main = Selection[0];
			}
		}

		/// <summary>
		/// Moves the last, main control to the front, so the one before it becomes main: [A,B,C]
		/// becomes [C,A,B].
		/// </summary>
		internal void Prev()
		{
			if (Selection.Count > 0)
			{
				McControl c = Main;
				selectedObjects.RemoveAt(Selection.Count - 1);
				selectedObjects.Insert(0, c);
				RaiseSelectedChanged();
			}
		}

		protected void RaiseSelectedChanged()
		{
			if (Changed != null)
				Changed(this, new EventArgs());
		}

		public void Remove(McControl control)
		{
			if (selectedObjects.Contains(control))
			{
				selectedObjects.Remove(control);
				RaiseSelectedChanged();
			}
		}

		/// <summary>
		/// Replaces the selection without checking for duplicates, and raises Changed even when
		/// nothing differs.
		/// </summary>
		public void Select(McControl[] controls)
		{
			selectedObjects.Clear();
			selectedObjects.AddRange(controls);
			RaiseSelectedChanged();
		}

		public void Select(McControl control)
		{
			// Does nothing when the control is already the only selection: with [A], Select(A) is
			// a no-op, but with [A,B] it leaves [A]. Passing null clears a non-empty selection.
			if (Single != control)
			{
				selectedObjects.Clear();
				if (control != null)
					selectedObjects.Add(control);
				RaiseSelectedChanged();
			}
		}

		public void Select(McControl control, bool xormode)
		{
			// Xor mode toggles the control's membership; a null control leaves the selection and
			// event untouched.
			if (!xormode)
			{
				Select(control);
				return;
			}
			if (control != null)
			{
				if (selectedObjects.Contains(control))
				{
					selectedObjects.Remove(control);
				}
				else
				{
					selectedObjects.Add(control);
				}
				RaiseSelectedChanged();
			}
		}

		private bool TestControllerPoint(Vector v1, Vector v2, float rad)
		{
			// The hit area is a square: both axis distances must be strictly below rad. With rad
			// 3, a handle at (10,10) is hit from (12,9) but not from (13,10).
			if (Math.Abs(v1.X - v2.X) < rad)
				return Math.Abs(v1.Y - v2.Y) < rad;
			else
				return false;
		}
		#endregion

		#region Properties
		public bool IsEmpty
		{
			get { return selectedObjects.Count == 0; }
		}

		public bool IsSingle
		{
			get { return selectedObjects.Count == 1; }
		}

		public McControl Main
		{
			set
			{
				// An existing member is moved to the end so that it becomes main.
				if (selectedObjects.Contains(value))
				{
					selectedObjects.Remove(value);
					selectedObjects.Add(value);
				}
				else
				{
					Add(value);
				}
				RaiseSelectedChanged();
			}
			get
			{
				if (selectedObjects.Count > 0)
					return selectedObjects[selectedObjects.Count - 1];
				return null;
			}
		}

		public McControlCollection MainSelection
		{
			get
			{
				// Builds a new collection on each access, holding the selected controls that share
				// Main's parent, in selection order; it is empty when nothing is selected.
				McControlCollection c = new McControlCollection();
				McControl m = Main;
				if (m != null)
				{
					foreach(McControl o in selectedObjects)
					{
						if (m.Parent == o.Parent)
						{
							c.Add(o);
						}
					}
				}
				return c;
			}
		}

		public object SelectedObject
		{
			set
			{
				// A control is selected alone; any other value, null included, clears the controls
				// and is kept in selectedObject.
				if (value is McControl)
				{
					Select(value as McControl);
				}
				else
				{
					Clear();
					selectedObject = value;
				}
			}
			get
			{
				if (Main != null)
				{
					return Main;
				}
				return selectedObject;
			}
		}

		public object[] SelectedObjects
		{
			get
			{
				// Returns Main's siblings if any exist, otherwise the single non-control object,
				// otherwise an empty array; MainSelection is rebuilt on each access here.
				if (MainSelection.Count > 0)
				{
					object[]a = new object[MainSelection.Count];
					int i=0;
					foreach (object o in MainSelection)
					{
						a[i++] = o;
					}
					return a;
				}
				else
				{
					if (SelectedObject != null)
					{
						return new object[] { SelectedObject };
					}
				}
				return new object[] { };
			}
		}

		public McControlCollection Selection
		{
			get { return selectedObjects; }
		}

		public VectorRect SelectionBounds
		{
			get
			{
				// With nothing selected the result is an all-zero rectangle; otherwise Main's page
				// bounds are combined using | with every selected control's bounds, whether or not
				// it is a sibling.
				VectorRect r = new VectorRect(0, 0, 0, 0);
				if (Selection.Count > 0)
				{
					r = Main.PageBounds;
					foreach (McControl o in Selection)
						r |= o.PageBounds;
				}
				return r;
			}
		}

		public McControl Single
		{
			get
			{
				// Only an exactly single selection yields a control; an empty or multiple
				// selection returns null.
				if (selectedObjects.Count == 1)
					return selectedObjects[0];
				return null;
			}
		}
		#endregion
	}
}
