/*
 * Keeps an ordered list of Action objects, looked up by position or by Name, and relocalizes their
 * Text and ToolTip. The first Localize call caches each action's current text and tooltip in a
 * Hashtable. Every later call passes those cached values to LocalizationManager as fallbacks, so
 * switching languages again and again starts from the same defaults.
 */
using System.Collections;

namespace SelvaRa.Scanner.Define.Forms
{
    public class ActionCollection : CollectionBase
    {
        /// <summary>
        /// Maps an action Name to its default text, and Name plus "-Tooltip" to its default
        /// tooltip. It is filled once, by InitHash.
        /// </summary>
        private Hashtable actionTexts;

        public ActionCollection()
        {
            actionTexts = new Hashtable();
        }

        public Action this[int index]
        {
            get { return List[index] as Action; }
        }

        public Action this[string name]
        {
            // Linear search that returns the first action whose Name matches exactly, or null when
            // none does.
            get
            {
                foreach (Action a in this)
                    if (a.Name == name)
                        return a;
                return null;
            }
        }

        public Action Add(Action value)
        {
            List.Add(value);
            return value;
        }

        public void AddRange(Action[] values)
        {
            foreach (Action value in values)
                Add(value);
        }

        public bool Contains(Action value)
        {
            return List.Contains(value);
        }

        public int IndexOf(Action value)
        {
            return List.IndexOf(value);
        }

        private void InitHash()
        {
            foreach (Action action in this)
            {
                // Hashtable.Add throws on a repeated key, so two actions that share a Name make
                // this fail.
                actionTexts.Add(action.Name, action.Text);
                actionTexts.Add(action.Name + "-Tooltip", action.ToolTip);
            }
        }

        public void Insert(int index, Action value)
        {
            List.Insert(index, value);
        }

        public void Localize(string section)
        {
            if (actionTexts.Count == 0)
                InitHash();

            foreach (Action action in this)
            {
                action.Text = SelvaRa.Scanner.Tools.LocalizationManager.GetString(section, action.Name + "-Text"
                    , (string)actionTexts[action.Name], true);
                action.ToolTip = SelvaRa.Scanner.Tools.LocalizationManager.GetString(section, action.Name + "-Tooltip"
                    , (string)actionTexts[action.Name + "-Tooltip"], true);
            }
        }

        public void Remove(Action value)
        {
            List.Remove(value);
        }
    }
}
