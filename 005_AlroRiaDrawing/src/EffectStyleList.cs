/*
 * Declares an internal class that has no members and carries no state.
 */
using AlroRia.Core;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
	internal class EffectStyleList
	{
	}
}
