using OblaLio.Geometry;

namespace OblaLio
{
	public sealed partial class PatternSubProxy<TParentEvaluation>
	{
		/// <summary>
		/// The pattern's generator when it is a T, else null. Each pattern's generator is looked up
		/// once, through its master, and kept in the cache for the getters and setters after it.
		/// </summary>
		private T GetPatternGenerator<T>(IPatternBase patternBase) where T : PatternGenerator2D
		{
			PatternGenerator2D generator;
			if (!patternGeneratorCache.TryGetValue(patternBase, out generator))
			{
				generator = PatternBaseHelper.GetGenerator<PatternGenerator2D>(patternBase);
				patternGeneratorCache[patternBase] = generator;
			}
			return generator as T;
		}
	}
}
