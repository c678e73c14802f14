/*
 * Models one page of a scan template whose size comes from its background image, together with the
 * collection and property-grid plumbing for pages. McPage resolves relative image names under the
 * Data\Templates folder of PubVars.CurrentDir and measures the image whenever ImageFile is set. It
 * locates registration marks with Helper.IdentifyMark according to MarkType and can draw them onto
 * a copy of the image. McPageCollection keeps each page's Parent pointing at its owning component,
 * while McPropertyTab and McPropertyDescriptor wrap browsable properties with localized names and
 * report edits to an IMcMainService found through the grid's context.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;

using SelvaRa.Scanner.Tools.GraphicTools;
using SelvaRa.Scanner.Tools;
using SelvaRa.Scanner.Define.Forms;
using McScanner;
using jungle;
using SelvaRa.Common;

namespace SelvaRa.Scanner.Define.Objects
{
	/// <summary>
	/// Summary description for McPage.
	/// </summary>
	public class McPage : McContainer
	{
		string imageFile = "";
		/// <summary>
		/// Image size in internal units; stays (0,0) until an image loads, and PageSize, Bounds and
		/// TemplateSize all derive from it.
		/// </summary>
		Vector ImageSize = new Vector(0, 0);
		Vector templateSize;
		/// <summary>
		/// Set when the image-picking constructor ends without a usable image; read through
		/// CreateError.
		/// </summary>
		bool createError;
		//execluded property
		[Browsable(false)]
		[Category("Page Settings")]
        public Margins Margins { get; set; } = new Margins();

        public McPage()
		{
			this.Margins = new Margins(20,20,20,20);
			templateSize = new Vector(0, 0);
		}
		/// <summary>
		/// With no image name, asks the user for one; cancelling, or choosing a file that cannot
		/// open as a Bitmap, sets createError and returns with no image assigned, so callers should
		/// check CreateError first.
		/// </summary>
		public McPage(string image) : base()
		{
			this.Margins = new Margins(20,20,20,20);
			templateSize = new Vector(0, 0);
			if (image == null || image =="")
			{
				OpenFileDialog FD = new OpenFileDialog();
				FD.Title = "Mở Tập Tin Ảnh Mẫu";
				FD.Filter = "Image File|*.jpg;*.bmp;*.gif;*.tif;*.jpeg;*.png";
				if (FD.ShowDialog() == DialogResult.OK)
				{
					Bitmap bmp = null;
					try
					{
						bmp = new Bitmap(FD.FileName);
					}
					catch {}
					if (bmp == null)
					{
						createError = true;
						return;
					}
					this.ImageFile = FD.FileName;
				}
				else
				{
					createError = true;
					return;
				}
			}
			else
				this.ImageFile = image;
		}

        [Browsable(false)]
        [Stored(StoredModes.Value)]
        public int MarkType { get; set; }

        [Browsable(false)]
        [Stored(StoredModes.Value)]
        public Point LeftMark { get; set; }

        [Browsable(false)]
        [Stored(StoredModes.Value)]
        public Point RightMark { get; set; }

        [Browsable(false)]
        [Stored(StoredModes.Value)]
        public Point BottMark { get; set; }

        [Browsable(false)]
		public bool CreateError {get { return createError; }}

		/// <summary>
		/// The page's own bounds start at the origin and span the image size.
		/// </summary>
		public override VectorRect Bounds
		{
			get { return new VectorRect(new PointF(0, 0), PageSize); }
		}

		[Browsable(false)]
		[Stored(StoredModes.Value)]
		public string ImageFile
		{
			// A stored name counts as absolute when it contains :\ after its first character or is
			// rooted; otherwise it is looked up as CurrentDir\Data\Templates\name.
			get	
			{ 
				if (imageFile.IndexOf(":\\") > 0 || Path.IsPathRooted(imageFile))
					return imageFile;
				else
					return Path.Combine(PubVars.CurrentDir, "Data", "Templates", imageFile);
			}
			set	
			{ 
				imageFile = value; 
				// Keeps only the file name when the folder equals the current directory
				// (case-insensitive) or the path does not exist, e.g. C:\App\a.jpg with CurrentDir
				// C:\App is stored as a.jpg and read back from C:\App\Data\Templates\a.jpg.
				if (value.LastIndexOf(@"\") > 0)
				{
					if((value.Substring(0, value.LastIndexOf(@"\")).ToLower() == PubVars.CurrentDir.ToLower()) || (!System.IO.File.Exists(value)))
						imageFile = value.Substring(value.LastIndexOf(@"\") + 1);
				}
				// Measures the image at the getter's resolved path, passing pixel counts as points
				// to convert into the internal unit; if loading fails, ImageSize keeps its
				// previous value.
				try
				{
					Bitmap bmp = new Bitmap(ImageFile);
					ImageSize = new Vector(
						Unit.Convert(bmp.Size.Width, Unit.Point, Unit.InternalUnit),
						Unit.Convert(bmp.Size.Height, Unit.Point, Unit.InternalUnit)
						);
					bmp.Dispose();
				}
				catch{}
			}
		}

		[Browsable(false)]
		Vector PageSize
		{
			get
			{
				return ImageSize;
			}
		}

		[Browsable(false)]
		[Category("Page Settings")]
		public Vector TemplateSize
		{
			// Component-wise maximum of templateSize and the page size, so it is never smaller
			// than the image; with templateSize at (0,0) it equals the page size.
			get 
			{
				return new Vector(
					Math.Max(templateSize.Width, PageSize.Width),
					Math.Max(templateSize.Height, PageSize.Height));
			}
		}

		[Browsable(false)]
		[Category("Layout")]
		[Stored(StoredModes.Value)]
		public int PageOrder { get; set; }

		[Browsable(false)]
		[Category("Layout")]
		[Stored(StoredModes.Value)]
		public Vector Location
		{
			// Location and Size are read from Bounds; assigned values are accepted and discarded.
			get { return this.Bounds.Location;}
			set{
			}
		}

        [Browsable(false)]
		[Category("Layout")]
		[Stored(StoredModes.Value)]
		public Vector Size
		{
			get { return this.Bounds.Size;}
			set{
			}
		}

		[Category("")]
		[DisplayName("Số lượng vùng dữ liệu")]
		public int Fields
		{
			// Reports the number of child controls; the setter discards its value.
			get { return Controls.Count; }
			set { }
		}

		/// <summary>
		/// Shifts the point by the page's base location into page coordinates, asks children from
		/// last to first and returns the first hit, or the page itself when no child claims the
		/// point.
		/// </summary>
		public override McControl ControlAt(PointF point)
		{
			PointF real = new PointF(point.X - base.Location.X, point.Y - base.Location.Y);
			foreach(McControl ctrl in new RuntimeHelpers.ListReverser(Controls))
			{
				McControl c = ctrl.ControlAt(real);
				if (c != null)
					return c;
			}
			return this;
		}

		public override IContainerControl FindParent(McControl c)
		{
			// Rejects controls whose page location lies outside the template area, which can be
			// larger than the image.
			if (!new VectorRect(base.Location, this.TemplateSize).Contains(c.PageLocation))
				return null;

			// The first child that can host c wins, searching last to first; otherwise the page
			// itself becomes the parent.
			foreach (McControl ctrl in new RuntimeHelpers.ListReverser(Controls))
			{
				IContainerControl removed = ctrl.FindParent(c);
				if (removed != null)
					return removed;
			}
			return this;
		}

		/// <summary>
		/// Page area inside the margins, e.g. a 600 by 800 page with margins of 20 gives x 20, y
		/// 20, width 560, height 760.
		/// </summary>
		public VectorRect GetInternalRectangle()
		{
			return new VectorRect(
				this.Margins.Left,
				this.Margins.Top,
				PageSize.X - this.Margins.Right - this.Margins.Left,
				PageSize.Y - this.Margins.Bottom - this.Margins.Top);
		}

		#region paint functions

		protected override void OnPaint(PaintArguments args)
		{
            base.OnPaint (args);
		}


		#endregion

		protected override void PopulateProperties(McControl production)
		{
			base.PopulateProperties(production);
		}

		public bool ShouldSerializeCustomSize()
		{
			return false;
		}

		/// <summary>
		/// The template size is written only when it exceeds the page size in width or height.
		/// </summary>
		public bool ShouldSerializeTemplateSize()
		{
			if (this.PageSize.Width < this.TemplateSize.Width ||
				this.PageSize.Height < this.TemplateSize.Height)
				return true;
			return false;
		}

		/// <summary>
		/// MarkType 1 finds the left mark, 2 the right and bottom marks, 3 all three; any other
		/// value leaves the marks unchanged. Without a bitmap argument the image file is loaded.
		/// </summary>
		public void CalculateForMarks(LockBitmap bmp = null)
		{
			LockBitmap btmp = (bmp == null) ? new LockBitmap(ImageFile) : bmp;
			if (MarkType == 1 || MarkType == 3)
			{
				LeftMark = Helper.IdentifyMark(btmp, 1);
			}
			if (MarkType == 2 || MarkType == 3)
			{
				RightMark = Helper.IdentifyMark(btmp, 2);
				BottMark = Helper.IdentifyMark(btmp, 3);
			}
		}

		#region IThumbnailCallbackimplementation
		public bool ThumbnailCallback()
		{
			return false;
		}
		#endregion

		public Bitmap GetBitmap(){
			return GetBitmap(false);
		}

		private Point AddPoint(Point root, Point added){
			return new Point(root.X + added.X, root.Y + added.Y);
		}
		/// <summary>
		/// Returns null when the image file cannot be loaded.
		/// </summary>
		public Bitmap GetBitmap(bool drawMark){
			Bitmap bmp;
			try{
				bmp = new Bitmap(ImageFile);
			}catch{
				return null;
			}
			if (drawMark){
				// Redraws the loaded image into a new Bitmap through a temporary PictureBox and
				// disposes the file-loaded one, so the marks are drawn on a separate copy.
				Bitmap src = bmp;
				using (PictureBox pb = new PictureBox(){
					Bounds = new Rectangle(0,0,bmp.Width,bmp.Height),
					Image = (Bitmap)bmp.Clone()}){
					bmp = new Bitmap(pb.Image);
					pb.Image.Dispose();
				}
				src.Dispose();

				// Each mark is shifted by Diff before drawing; the bottom mark is drawn for
				// MarkType 3 or whenever it has been set, whatever the type.
				if (MarkType == 3 || !BottMark.Equals(Point.Empty)){
					Helper.DrawMark(ref bmp, AddPoint(BottMark, Diff), 2, Color.Red);
				}
				if (MarkType == 1 || MarkType == 3){
					Helper.DrawMark(ref bmp, AddPoint(LeftMark, Diff), 0, Color.Red);
				}
				if (MarkType == 2 || MarkType == 3){
					Helper.DrawMark(ref bmp, AddPoint(RightMark, Diff), 1, Color.Red);
				}
			}
			return bmp;
		}
	}

	/// <summary>
	/// Summary description for PageCollection.
	/// </summary>
	[Serializable]
	public class McPageCollection : CollectionBase
	{
		/// <summary>
		/// Owner assigned to pages that are added or inserted; null after the public constructor,
		/// in which case Parent is left untouched.
		/// </summary>
		McComponent parent;
		public McPageCollection()
		{
		}

		internal McPageCollection(McComponent parent)
		{
			this.parent = parent;
		}

		public McPage this[int index]
		{
			// Returns null if the entry is not an McPage.
			get { return List[index] as McPage; }
		}

		public McPage Add(McPage value)
		{
			if (parent != null)
				value.Parent = parent;
			List.Add(value);
			return value;
		}

		public void AddRange(McPage[] values)
		{
			foreach (McPage c in values)
				Add(c);
		}

		public bool Contains(McPage value)
		{
			return List.Contains(value);
		}

		public int IndexOf(McPage value)
		{
			return List.IndexOf(value);
		}

		public void Insert(int index, McPage value)
		{
			if (parent != null)
				value.Parent = parent;
			List.Insert(index, value);
		}

		/// <summary>
		/// Clears Parent only when the page belongs to this collection's owner, so a page already
		/// moved elsewhere keeps its new parent.
		/// </summary>
		public void Remove(McPage value)
		{
			if (parent == value.Parent)
				value.Parent = null;
			List.Remove(value);
		}
	}

	/// <summary>
	/// Property-grid tab that lists each property of the selected object through
	/// McPropertyDescriptor.
	/// </summary>
	class McPropertyTab : PropertyTab
	{
		ITypeDescriptorContext context;

		public McPropertyTab()
		{
			context = null;
		}

		public override Bitmap Bitmap
		{
			get 
			{
				// Draws the embedded resource image at the top-left of a new 16 by 16 bitmap, so
				// larger images are cropped to icon size.
				Bitmap bmp = LoadBitmap();
				Bitmap b16 = new Bitmap(16, 16);
				Graphics g16 = Graphics.FromImage(b16);
				g16.DrawImage(bmp, 0, 0);
				g16.Dispose();
				return b16;

			}
		}

		private static Bitmap LoadBitmap()
		{
			// The resource is looked up in this assembly relative to the McPropertyTab type's
			// namespace; null when absent.
			Stream st = typeof(McPropertyTab).Assembly.GetManifestResourceStream(typeof(McPropertyTab), "McPropertyTab.bmp");
			Bitmap bmp = null;
			if (st != null)
			{
				bmp = new Bitmap(st);
				st.Close();
			}
			return bmp;
		}

		public override string TabName
		{
			get { return LocalizationManager.GetString("PropertyGrid", "Properties", "Properties"); }
		}

		public override bool CanExtend(object extendee)
		{
			return true;
		}

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object component, Attribute[] attributes)
		{
			// Keeps the grid's context so the context-free overload, and the descriptors it
			// builds, can reach IMcMainService.
			this.context = context;
			return GetProperties(component, attributes);
		}

		public override PropertyDescriptorCollection GetProperties(object component, Attribute[] attributes)
		{
			return McPropertyDescriptor.GetProperties(component, attributes, context);
		}
	}

	/// <summary>
	/// Wraps another property descriptor, passing value, editor and converter through, while
	/// localizing category and display name and always reporting the property as browsable.
	/// </summary>
	class McPropertyDescriptor : PropertyDescriptor
	{
		ITypeDescriptorContext context;
		PropertyDescriptor underlaingProperty;

		public McPropertyDescriptor(PropertyDescriptor underlaingProperty, ITypeDescriptorContext context)
			: base(underlaingProperty.Name, new Attribute[0])
		{
			this.underlaingProperty = underlaingProperty;
			this.context = context;
		}

		public override AttributeCollection Attributes
		{
			get { return underlaingProperty.Attributes; }
		}

		public override string Category
		{
			get { return LocalizationManager.GetCategoryName(underlaingProperty.Category); }
		}

		public override Type ComponentType
		{
			get { return underlaingProperty.ComponentType; }
		}

		public override TypeConverter Converter
		{
			get { return underlaingProperty.Converter; }
		}

		public override string Description
		{
			get { return underlaingProperty.Description; }
		}

		public override string DisplayName
		{
			get { return LocalizationManager.GetPropertyName(underlaingProperty.DisplayName); }
		}

		public override bool IsBrowsable
		{
			get { return true; }
		}

		public override bool IsReadOnly
		{
			get { return underlaingProperty.IsReadOnly; }
		}

		public override string Name
		{
			get { return underlaingProperty.Name; }
		}

		public override Type PropertyType
		{
			get { return underlaingProperty.PropertyType; }
		}

		public override bool CanResetValue(object component)
		{
			return underlaingProperty.CanResetValue(component);
		}

		public override PropertyDescriptorCollection GetChildProperties(object component, Attribute[] attributes)
		{
			// Nested properties are filtered to browsable ones and wrapped again with the same
			// context, so edits inside expanded properties are reported too.
			Attribute[] attrs = new Attribute[] { BrowsableAttribute.Yes };
			return GetPropertiesInternal(underlaingProperty.GetChildProperties(component, attrs), context);
		}

		public override object GetEditor(Type editorBaseType)
		{
			return underlaingProperty.GetEditor(editorBaseType);
		}

		public static PropertyDescriptorCollection GetProperties(object component, Attribute[] attributes, ITypeDescriptorContext context)
		{
			Attribute[] attrs = new Attribute[] { BrowsableAttribute.Yes };
			return GetPropertiesInternal(TypeDescriptor.GetProperties(component, attrs), context);
		}

		/// <summary>
		/// Wraps each descriptor, keeping the original order.
		/// </summary>
		private static PropertyDescriptorCollection GetPropertiesInternal(PropertyDescriptorCollection basic, ITypeDescriptorContext context)
		{
			PropertyDescriptor[] pds = new PropertyDescriptor[basic.Count];
			int n = 0;
			foreach (PropertyDescriptor pd in basic)
			{
				pds[n] = new McPropertyDescriptor(pd, context);
				n++;
			}

			return new PropertyDescriptorCollection(pds);
		}

		public override object GetValue(object component)
		{
			return underlaingProperty.GetValue(component);
		}

		private void RaisePropertyChanged(object component, object oldValue, object newValue)
		{
			// Without a context or an IMcMainService nothing is reported.
			if (context == null)
				return;

			IMcMainService service = (IMcMainService)context.GetService(typeof(IMcMainService));
			if (service != null)
				service.ObjectPropertyChanged(component, Name, oldValue, newValue);
		}

		public override void ResetValue(object component)
		{
			// Reads the value before and after the reset so the notification carries both.
			object oldValue = underlaingProperty.GetValue(component);
			underlaingProperty.ResetValue(component);
			object newValue = underlaingProperty.GetValue(component);
			RaisePropertyChanged(component, oldValue, newValue);
		}

		public override void SetValue(object component, object value)
		{
			// The old value is captured before the write; the notification carries the value
			// passed in, not a re-read one.
			object oldValue = underlaingProperty.GetValue(component);
			underlaingProperty.SetValue(component, value);
			RaisePropertyChanged(component, oldValue, value);
		}

		public override bool ShouldSerializeValue(object component)
		{
			return underlaingProperty.ShouldSerializeValue(component);
		}
	}

}
