/*
 * An element that adds itself to the shared item table under its Id when it is initialised.
 */
using System.Collections.Generic;


namespace Janus.ExtensionUI
{
	public class EUIAlert : EUIElement
	{
		public string Id
		{
			get;
			internal set;
		}


		internal override void initialise(IEUIExtension owner, Dictionary<string, EUIElement> itemsById)
		{
			base.initialise(owner, itemsById);
			// Indexer assignment replaces any element already stored under the same Id.
			itemsById[Id] = this;
		}
	}
}
