/*
 * Event data carrying a changed value and a list of error messages, both settable only within this
 * assembly.
 */
using System;
using System.Collections.Generic;


namespace Janus.ExtensionUI
{
	public class EUIValueChangeEventArgs<T> : EventArgs
	{
		public T Value
		{
			get;
			internal set;
		}

		public List<string> ErrorMessages
		{
			get;
			internal set;
		}
	}
}
