/*
 * Property-grid proxy over a selection of patterns. Beyond the base entries, the constructor
 * builds a PatternSubProxy with this proxy as owner and the same patterns. CreateRefreshedCopy
 * returns null once no pattern is live.
 */
namespace OblaLio
{
    public sealed class PatternPropertiesProxy : MultiObjectProxy<IPattern>
    {
        private readonly PatternSubProxy<IPattern> patternSubProxy;

        public PatternPropertiesProxy(System.Collections.Generic.ICollection<IPattern> patterns, bool modifiesDocument)
            : base(patterns, modifiesDocument, true)
        {
            this.patternSubProxy = new PatternSubProxy<IPattern>(this, patterns, modifiesDocument);
        }

        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            var targets = GetLiveTargets();
            if (targets.Count == 0)
                return null;

            return new PatternPropertiesProxy(targets, ModifiesDocument);
        }
    }
}
