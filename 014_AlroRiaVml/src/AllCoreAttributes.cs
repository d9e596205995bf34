/*
 * Pairs the core and Office core attribute sets so a shape reads or writes both in one call. Each
 * set is created on first access, so its getter never returns null.
 */
namespace AlroRia.Vml
{
	using AlroRia.Core;
	using System.Runtime.CompilerServices;
	using AlroRia.Core.Serialization;

	internal class AllCoreAttributes
	{
		CoreAttributes _core;

		public CoreAttributes CoreAttributes
		{
			get
			{
				if (this._core == null)
				{
					this._core = new CoreAttributes();
				}
				return this._core;
			}
		}

		OfficeCoreAttributes _officeCore;

		public OfficeCoreAttributes OfficeCoreAttributes
		{
			get
			{
				if (this._officeCore == null)
				{
					this._officeCore = new OfficeCoreAttributes();
				}
				return this._officeCore;
			}
		}

		public void ReadXml(ReadContext context)
		{
			// The core set is read before the Office core set, and WriteXml keeps that order, so
			// both see the same element context in turn.
			this.CoreAttributes.ReadXml(context);
			this.OfficeCoreAttributes.ReadXml(context);
		}

		public void WriteXml(WriteContext context)
		{
			this.CoreAttributes.WriteXml(context);
			this.OfficeCoreAttributes.WriteXml(context);
		}
	}
}
