/*
 * Base for adapters linking one Action to one UI component: SetComponent detaches the old
 * component and attaches the new one through Bind and Unbind, Action sets the owner through
 * SetAction, and Update copies action state.
 */
using System;

namespace SelvaRa.Scanner.Define.Forms
{
	/// <summary>
	/// Summary description for ActionBind.
	/// </summary>
	public abstract class ActionBind
	{
		Action action;
		Object component;

		protected ActionBind() {}

		public Action Action
		{
			get { return action; }
		}

		public Object Component
		{
			get { return component; }
		}

		internal void SetAction(Action action)
		{
			this.action = action;
		}

		protected void SetComponent(Object component)
		{
			if (this.component != null)
				Unbind();
			this.component = component;
			if (this.component != null)
				Bind();
		}

		protected abstract void Bind();
		protected abstract void Unbind();
		public abstract void Update();
	}
}
