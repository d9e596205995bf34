/*
 * Represents a "gamma" color transform that carries no data; reading and writing only open and
 * close the element.
 */
using System.Windows.Media;
using AlroRia.Core;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
	internal class GammaTransform : ColorTransform
	{
		internal override void ReadXmlCore (ReadContext context)
		{
			using (var child = context.Read ("gamma"))
			{
			}
		}	

		internal override void WriteXmlCore (WriteContext context)
		{
			using (var child = context.Write ("gamma"))
			{
			}
		}	
	}
}
