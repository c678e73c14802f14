/*
 * Typed list of IMainTool items built on CollectionBase. It offers indexed read and write, plus
 * add, insert, remove and search members that forward to the inner list.
 */
using System;
using System.Collections;

namespace SelvaRa.Scanner.Define.Forms
{
	public class IMainToolCollection : CollectionBase
	{
		public IMainToolCollection()
		{
		}

		public IMainTool this[int index]
		{
			get { return List[index] as IMainTool; }
			set { List[index] = value; }
		}

        /// <summary>
        /// Adds each element in array order through the single-item Add.
        /// </summary>
        public void Add(IMainTool[] values)
        {
            foreach (IMainTool value in values)
                Add(value);
        }

        public IMainTool Add(IMainTool value)
		{
            List.Add(value);
			return value;
		}

		public bool Contains(IMainTool value)
		{
			return List.Contains(value);
		}

		public int IndexOf(IMainTool value)
		{
			return List.IndexOf(value);
		}

		public void Insert(int index, IMainTool value)
		{
			List.Insert(index, value);
		}

		public void Remove(IMainTool value)
		{
			List.Remove(value);
		}
	}
}
