/*
 * Shows the designer selection in a PropertyGrid, plus a combo box listing the document and its
 * objects for template documents. UpdateTool is the entry point and does nothing while the control
 * is hidden, so VisibleChanged replays a full update when it is shown. On Init or a document
 * change it rebuilds the object list; on Init or a selection change it pushes the selection into
 * the grid and the combo. Picking a combo entry writes back to the designer selection, and
 * updateFlag stops the two directions from triggering each other.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using SelvaRa.Scanner.Define.Objects;
using SelvaRa.Scanner.Tools;

using IContainerControl = SelvaRa.Scanner.Define.Objects.IContainerControl;

namespace SelvaRa.Scanner.Define.Forms
{
    [ToolboxBitmap(typeof(MainPropertyGrid))]
    [ToolboxItem(true)]
    public class MainPropertyGrid : MainToolControl
    {
        private ControlLocalizer cl;
        private ComboBox comboBox;

        private IContainer components;
        /// <summary>
        /// For template documents it holds the same objects in the same order as the combo items,
        /// so a combo index is also an index here.
        /// </summary>
        private ArrayList objects;
        private McComponent[] objectsArray;
        private PropertyGrid propertyGrid;
        private bool updateFlag;

        public MainPropertyGrid()
        {
            updateFlag = false;
            objects = new ArrayList();
            objectsArray = null;
            InitializeComponent();
            Init();
        }

        public override McDesigner Designer
        {
            get
            {
                return base.Designer;
            }
            set
            {
                base.Designer = value;
            }
        }

        private SelectionGroup Selection
        {
            get { return Designer.Selection; }
        }

        private void BuildList(IContainerControl container)
        {
            // The walk is depth-first, and each container is listed before its children, except
            // the template itself.
            if (container.GetType() != typeof(McTemplate))
                objects.Add(container);
            McControl[] ctrls = container.Controls.Cast<McControl>().ToArray();
            if (container is McPage)
                ctrls = ctrls
                    .OrderBy(r => (r as McField).Index)
                    .ToArray();
            foreach (McControl c in ctrls)
            {
                if (!(c is IContainerControl))
                    objects.Add(c);
                else
                    BuildList(c as IContainerControl);
            }
        }

        private void cl_Localize(object sender, EventArgs e)
        {
        }
        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changes made by this class's own updates are ignored, so only a user pick changes
            // the designer selection.
            if (!updateFlag)
            {
                updateFlag = true;
                Designer.Selection.SelectedObject = objects[comboBox.SelectedIndex];
                updateFlag = false;
            }
        }

        private void DesignerPropertyGrid_VisibleChanged(object sender, EventArgs e)
        {
            if (!this.Visible || Designer == null)
                return;
            MainToolArgs args = new MainToolArgs();
            args.Init = true;
            args.SelectionChange = true;
            UpdateTool(args);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        private void Init()
        {
            // Replaces the grid's default properties tab with McPropertyTab.
            propertyGrid.PropertyTabs.RemoveTabType(propertyGrid.SelectedTab.GetType());
            propertyGrid.PropertyTabs.AddTabType(typeof(McPropertyTab), PropertyTabScope.Static);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            propertyGrid = new PropertyGrid();
            comboBox = new ComboBox();

            this.cl = new ControlLocalizer(this.components);

            this.SuspendLayout();
            // 
            // propertyGrid
            // 
            propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            propertyGrid.HelpVisible = false;
            propertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
            propertyGrid.Location = new System.Drawing.Point(2, 23);
            propertyGrid.Name = "propertyGrid";
            propertyGrid.Size = new System.Drawing.Size(188, 223);
            propertyGrid.TabIndex = 0;
            propertyGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(propertyGrid_PropertyValueChanged);

            // 
            // comboBox
            // 
            comboBox.Dock = System.Windows.Forms.DockStyle.Top;
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.Location = new System.Drawing.Point(2, 2);
            comboBox.Name = "comboBox";
            comboBox.Size = new System.Drawing.Size(188, 21);
            comboBox.TabIndex = 1;
            comboBox.SelectedIndexChanged += new EventHandler(comboBox_SelectedIndexChanged);

            // 
            // cl
            // 
            this.cl.Control = this;
            this.cl.Section = "DesignerPropertyGrid";
            this.cl.Localize += new System.EventHandler(this.cl_Localize);

            // 
            // DesignerPropertyGrid
            // 
            this.Controls.Add(propertyGrid);
            this.Controls.Add(comboBox);
            this.Name = "MainPropertyGrid";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Size = new System.Drawing.Size(192, 248);
            this.VisibleChanged += new System.EventHandler(this.DesignerPropertyGrid_VisibleChanged);
            this.ResumeLayout(false);
        }

        private void localizeMenuItem_Click(object sender, EventArgs e)
        {
            // Toggles localization of property names, then reloads the last localization so the
            // grid picks up the change.
            LocalizationManager.LocalizePropertyGrid = !LocalizationManager.LocalizePropertyGrid;
            LocalizationManager.LoadLastLocalization();
        }

        private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            Designer.UpdateView();
        }

        private void UpdateComboBox()
        {
            if (Designer.Document.IsTemplate)
            {
                updateFlag = true;
                comboBox.BeginUpdate();
                comboBox.Items.Clear();
                foreach (var item in objectsArray)
                {
                    // Page entries show the page name from its seventh character on, and field
                    // entries show their Text. Anything else, including the document added first,
                    // gets a fixed label.
                    if (item.GetType() == typeof(McPage))
                        comboBox.Items.Add("Trang  " + item.Name.Substring(6));
                    else if (item.GetType() == typeof(McField))
                        comboBox.Items.Add("Vùng:  " + ((McField)(item)).Text);
                    else
                        comboBox.Items.Add("+Gốc");
                }
                comboBox.EndUpdate();
                updateFlag = false;
            }
        }

        private void UpdateControlList()
        {
            objects.Clear();
            if (Designer.Document != null)
            {
                objects.Add(Designer.Document);
                if (Designer.Document.IsTemplate)
                {
                    foreach (var item in Designer.NameList.Values)
                    {
                        objects.Add(item);
                    }
                }
                else
                {
                    foreach (McPage p in Designer.Document.Pages)
                    {
                        BuildList(p);
                    }
                }
                // The copy into an McComponent array throws InvalidCastException if any entry is
                // not an McComponent. The list is then refilled from that array, so both hold the
                // same order.
                objectsArray = (McComponent[])objects.ToArray(typeof(McComponent));
                objects.Clear();
                objects.AddRange(objectsArray);
            }
            UpdateComboBox();
        }

        private void UpdateSelectedObject()
        {
            updateFlag = true;
            propertyGrid.SelectedObjects = Designer.Selection.SelectedObjects;
            if (comboBox.Visible)
            {
                // An object missing from the list gives -1, which clears the combo selection;
                // updateFlag stops the resulting SelectedIndexChanged from writing back.
                int index = objects.IndexOf(propertyGrid.SelectedObject);
                comboBox.SelectedIndex = index;
            }
            updateFlag = false;
        }
        private void UpdateTabVisible()
        {
        }

        public override void UpdateTool(MainToolArgs args)
        {
            if (!this.Visible)
                return;
            UpdateTabVisible();
            if (Designer == null || Designer.Document == null)
                return;
            comboBox.Visible = Designer.Document.IsTemplate;
            if (args.Init || args.DocumentChanged)
            {
                UpdateControlList();
                UpdateSelectedObject();
            }
            if (args.Init || args.SelectionChange)
                UpdateSelectedObject();
        }
    }
}
