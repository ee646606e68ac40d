/*
 * Maps the three states of a nullable bool override to display labels: null to the default label,
 * and true and false to yes and no.
 */
namespace OblaLio
{
	internal class NullableBooleanOverrideConverter : MappedItemConverter<NullableWrapper<bool>>
	{
		public NullableBooleanOverrideConverter()
		{
			base.AddMapping(default(bool?), Properties.Resources.Default);
			base.AddMapping(new bool?(true), Properties.Resources.Yes);
			base.AddMapping(new bool?(false), Properties.Resources.No);
		}
	}
}
