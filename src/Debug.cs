using System;

namespace Janus.Debug
{
	/// <summary>
	/// Console log of one owner: errors always, verbose lines only when debugging is on.
	/// </summary>
	public class Debug
	{
		private readonly string _name;
		private readonly bool _debugOn;

		public Debug(object owner, bool debugOn)
		{
			_name = owner.GetType().Name;
			_debugOn = debugOn;
		}

		public Debug(string name)
		{
			_name = name;
		}

		public void e(string message)
		{
			Console.WriteLine("ERROR " + _name + ": " + message);
		}

		public void v(string message)
		{
			if (_debugOn)
				Console.WriteLine("DEBUG " + _name + ": " + message);
		}
	}
}
