/*
 * One list of game data entries, as ObjectGuidLookup keeps and saves them.
 */
using System;
using System.Collections.Generic;

namespace EvriNor.Tools
{
	[Serializable]
	public class ObjectGuidEntryList : List<GameDataEntry>
	{
	}
}
