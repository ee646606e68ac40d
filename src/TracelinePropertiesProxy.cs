/*
 * Builds a multi-object property proxy over a set of tracelines, exposing one boolean property per
 * assembly configuration that says whether the selection is affiliated with it. The constructor
 * reads the configuration list once, counts affiliations across all tracelines and sets each
 * initial value to true, null (mixed) or false. Each property's setter adds or removes the
 * affiliation on every target, and its getter recomputes the shared value from live targets.
 * CreateRefreshedCopy rebuilds the proxy from whichever targets are still live.
 */
using OblaLio.Properties;
using System.Collections.Generic;

namespace OblaLio
{
    public sealed class TracelinePropertiesProxy : MultiObjectProxy<ITraceline>
    {
        /// <summary>
        /// Initial tri-state value per configuration: true when every traceline is affiliated, null
        /// when only some are, false when none are.
        /// </summary>
        private Dictionary<IAssemblyConfiguration, bool?> configurations;

        public TracelinePropertiesProxy(ICollection<ITraceline> tracelines, bool modifiesDocument) : base(tracelines, modifiesDocument, true, false)
        {
            var traceCounts = new Dictionary<IAssemblyConfiguration, int>();
            foreach (var item in tracelines)
            {
                // Only the first traceline's root supplies the configuration list; if that root
                // has no part, the dictionary stays empty and no properties are created.
                if (this.configurations == null)
                {
                    this.configurations = new Dictionary<IAssemblyConfiguration, bool?>();
                    if (item.Parent.ConfigurableRoot.TryGetPart(out var part))
                    {
                        var configCollection = ((IAssemblyConfigurations)part.Definition).Configurations;
                        foreach (var config in configCollection)
                            this.configurations[config] = true;
                    }
                }
                // Affiliations with configurations missing from that list are counted but never
                // become properties.
                foreach (var configuration in item.AffiliatedWith)
                {
                    if (!traceCounts.TryGetValue(configuration, out var num))
                        num = 0;
                    traceCounts[configuration] = num + 1;
                }
            }
            // Iterates over a snapshot of the keys so values can be reassigned inside the loop.
            foreach (var key in new List<IAssemblyConfiguration>(this.configurations.Keys))
            {
                if (traceCounts.TryGetValue(key, out var num))
                {
                    // With 3 tracelines and a count of 2 the value becomes null (mixed); a count
                    // of 3 keeps the seeded true.
                    if (tracelines.Count > num)
                        this.configurations[key] = null;
                }
                else
                    this.configurations[key] = false;
            }
            foreach (var configuration in this.configurations.Keys)
            {
                var propertyData = new PropertyData(string.Format(Resources.TracelineAffiliatedWith, (object)configuration.Name), configuration.Name, typeof(bool), Resources.TracelineConfigurationsAffiliation, Resources.EmptyHelp, null, typeof(BooleanConverter), this.configurations[configuration], value =>
                {
                    var isAffiliated = (bool)value;
                    foreach (var traceline in Targets)
                    {
                        if (isAffiliated)
                            traceline.TryAffiliateWith(configuration);
                        else
                            traceline.RemoveAffiliationWith(configuration);
                    }
                }, delegate ()
                {
                    // Reads only live targets, so tracelines no longer present do not affect the
                    // displayed value.
                    return this.GetCommonValueInLiveTargets(traceline => traceline.AffiliatedWith.Contains(configuration));
                }, null, false, string.Format(Resources.TracelineChangeAffiliation, configuration.Name));
                this.Properties.Add(propertyData);
            }
        }

        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            var tracelines = this.GetLiveTargets();
            // With no live tracelines left, no replacement proxy is produced.
            if (tracelines.Count == 0)
                return null;
            return new TracelinePropertiesProxy(tracelines, ModifiesDocument);
        }

        protected override void AddDebugProperties()
        {
            base.AddDebugProperties();
        }
    }
}
