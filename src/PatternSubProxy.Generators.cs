using OblaLio.Geometry;

namespace OblaLio
{
	public sealed partial class PatternSubProxy<TParentEvaluation>
	{
		/// <summary>
		/// The pattern's generator when it is a T, else null. The generator is looked up afresh,
		/// through the pattern's master, so rows show a change as soon as it is made, and kept in
		/// the cache; when a lookup finds none, the generator last found for the pattern is used.
		/// </summary>
		private T GetPatternGenerator<T>(IPatternBase patternBase) where T : PatternGenerator2D
		{
			PatternGenerator2D generator = PatternBaseHelper.GetGenerator<PatternGenerator2D>(patternBase);
			if (generator != null)
				patternGeneratorCache[patternBase] = generator;
			else
				patternGeneratorCache.TryGetValue(patternBase, out generator);
			return generator as T;
		}
	}
}
