using AlroRia.Core.Serialization;

namespace AlroRia.Chart.Internals
{
	/// <summary>
	/// The data that the readers of a chart part share through the read context.
	/// </summary>
	internal static class ReadContextData
	{
		/// <summary>
		/// The resolver the plot area added; one is added here when a chart is read on its own.
		/// </summary>
		internal static AxisResolver GetAxisResolver(ReadContext context)
		{
			AxisResolver resolver = context.GetData<AxisResolver>();
			if (resolver == null)
			{
				resolver = new AxisResolver();
				context.AddData(resolver);
			}
			return resolver;
		}
	}
}
