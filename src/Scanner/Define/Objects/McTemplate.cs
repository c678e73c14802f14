/*
 * Represents a scan template: a set of pages plus grid display settings, units and graphics
 * settings. For ISerializable it stores the whole object as XML bytes under the Data key via
 * XmlSerializationManager. The deserializing constructor rebuilds a temporary template from those
 * bytes and copies it in with Assign. Pages holds the pages through McPageCollection, which makes
 * this template their Parent.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Runtime.Serialization;
using System.Drawing.Printing;
using System.IO;



using SelvaRa.Scanner.Tools;
using SelvaRa.Scanner.Tools.GraphicTools;

namespace SelvaRa.Scanner.Define.Objects
{
	[Serializable()]
	public class McTemplate : McComponent, ISerializable
	{
		private GraphicsSettings graphicsSettings;

		[Category("Định dạng lưới")]
		[DisplayName("Có kẻ lưới hay không?")]
		[DefaultValue(true)]
		public Bool ShowGrid
		{
			// Stores a plain bool and exposes it as Bool; any value other than Bool.Yes turns the
			// grid off.
			get { return this.showGrid ? Bool.Yes : Bool.No; }
			set { showGrid = value == Bool.Yes; }
		}

		[DefaultValue(true)]
		[Category("Định dạng lưới")]
		[DisplayName("Áp vùng vào mắt lưới")]
		public Bool SnapToGrid
		{
			get { return this.snapToGrid ? Bool.Yes : Bool.No; }
			set { snapToGrid = value == Bool.Yes; }
		}

		private float gridStep;
		private string title="";
		private bool isTemplate;
		private Unit metricUnit;
		private McPageCollection pages;
		private bool showGrid;
		private bool snapToGrid;

		[Browsable(false)]
		public GraphicsSettings GraphicsSettings
		{
			get { return graphicsSettings; }
			set { graphicsSettings = value; }
		}

		[Category("Định dạng lưới")]
		[DisplayName("Khoảng cách lưới")]
		[DefaultValue(59.05512F)]
		[TypeConverter(typeof(MeasuredFloatConverter))]
		public float GridStep
		{
			get { return gridStep; }
			set { gridStep = value; }
		}

		[Category("Tên mẫu")]
		[DisplayName("Tiêu đề của mẫu")]
		[DefaultValue("")]
		[ Stored( StoredModes.Value) ]
		public string Title
		{
			get { return title; }
			set { title = value; }
		}

		[Browsable(false)]
		public string ImageExt
		{
			// Extension of the first page's image path including the dot, e.g. scan.tif gives
			// .tif; needs at least one page and a dot in the path.
			get { return Pages[0].ImageFile.Substring(Pages[0].ImageFile.LastIndexOf(".")); }
		}

		[Browsable(false)]
		public bool IsTemplate
		{
			get { return isTemplate; }
			set { isTemplate = value; }
		}

		[Browsable(false)]
		[RefreshProperties(RefreshProperties.All)]
		[DefaultValue(typeof(Unit), "Centimeter")]
		public Unit MetricUnit
		{
			get { return metricUnit; }
			set { metricUnit = value; }
		}

		[Browsable(false)]
		[Stored( StoredModes.Entity)]
		public McPageCollection Pages
		{
			get { return pages; }
		}

		/// <summary>
		/// Defaults: point units, grid hidden and not snapping, step 59.05512.
		/// </summary>
		public McTemplate()
		{
			graphicsSettings = new GraphicsSettings();
			this.metricUnit = Unit.Point;
			isTemplate = true;
			showGrid = false;
			snapToGrid = false;
			gridStep = 59.05512F;

			pages = new McPageCollection(this);
		}

		protected McTemplate(SerializationInfo info, StreamingContext context) : this()
		{
			// A missing Data value leaves the defaults set by the chained constructor.
			byte[] data = (byte[])info.GetValue("Data", typeof(byte[]));
			if (data == null)
				return;

			MemoryStream s = new MemoryStream(data);
			XmlSerializationManager man = new XmlSerializationManager();
			McTemplate templ = (McTemplate)man.DeSerialize(s);
			Assign(templ);
		}

		/// <summary>
		/// Throws InvalidCastException unless source is an McTemplate. Page objects are added, not
		/// cloned, so each gets this template as Parent while the source collection still lists
		/// them.
		/// </summary>
		public virtual void Assign(object source)
		{
			McTemplate templ = (McTemplate)source;
			this.GraphicsSettings = new GraphicsSettings(templ.GraphicsSettings);
			this.GridStep = templ.GridStep;
			this.MetricUnit = templ.MetricUnit;
			this.Name = templ.Name;
			this.Title = templ.Title;
			this.SnapToGrid = templ.SnapToGrid;
			this.ShowGrid = templ.ShowGrid;
			this.IsTemplate = templ.IsTemplate;
			this.MetricUnit = templ.MetricUnit;
			foreach (McPage page in templ.Pages)
				this.Pages.Add(page);
		}

		/// <summary>
		/// Searches pages in order and returns the first control with that name, or null.
		/// </summary>
		public McControl ControlByName(string controlName)
		{
			foreach (McPage page in this.Pages)
			{
				McControl c = page.ControlByName(controlName);
				if (c != null)
					return c;
			}
			return null;
		}

		

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			MemoryStream s = new MemoryStream();
			XmlSerializationManager man = new XmlSerializationManager();
			// Serializes the object to XML in memory and stores the bytes under Data, the key the
			// deserializing constructor reads.
			man.Serialize(this, s);
			info.AddValue("Data", s.ToArray(), typeof(byte[]));
		}

		/// <summary>
		/// Empty hook for derived templates to override; RaiseGenerate calls it with fresh
		/// EventArgs.
		/// </summary>
		protected virtual void OnGenerate(EventArgs e)
		{
		}

		protected void RaiseGenerate()
		{
			this.OnGenerate(new EventArgs());
		}

		[ExcludeDocumentation()]
		public bool ShouldSerializeGraphicsSettings()
		{
			// Graphics settings are written only when they differ from their defaults.
			return !this.GraphicsSettings.IsDefault();
		}
	}
}
