/*
 * Presents a selection of nominal threads as one set of editable properties in the thread group,
 * and applies edits back to every selected thread. The constructor decides which rows exist from
 * the threads present when it runs: Offset only for custom threads, Series and Size only for
 * standard-table threads, and Depth only when some thread has a depth. Each getter reads values
 * from the masters behind the selected occurrences and passes them to
 * PropertiesHelper.GetCommonValue. Each setter runs either a session command wrapping
 * ModifyNominalThreadWorker or a dedicated Set...Command over the matching subset of threads. The
 * IValidValuesProvider and IStringValidValuesProvider implementations fill the drop-down lists for
 * thread type, series, size and both diameters.
 */
using OblaLio.Annotation;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.UserInterface;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace OblaLio
{
	/// <summary>
	/// The row set is fixed when the proxy is built, so a change that adds or removes a custom,
	/// standard or blind thread only shows new rows once CreateRefreshedCopy builds a new proxy.
	/// </summary>
	public class NominalThreadPropertiesProxy : MultiObjectProxy<INominalThread>, IValidValuesProvider<NominalThreadType>,
        IStringValidValuesProvider<NominalThreadStandardSizeStringConverter>, IStringValidValuesProvider<NominalThreadStandardTableStringConverter>,
        IStringValidValuesProvider<NominalThreadInnerDiameterStringConverter>, IStringValidValuesProvider<NominalThreadOuterDiameterStringConverter>
	{
		/// <summary>
		/// Rebuilds the proxy from the targets that are still live, so the conditional rows are
		/// chosen again for the current threads; the ModifiesDocument flag carries over.
		/// </summary>
		public override IMultiPropertyProxy CreateRefreshedCopy()
		{
			ICollection<INominalThread> liveTargets = this.GetLiveTargets();
			// Returns null when every target has gone, so there is no proxy to show.
			if (liveTargets.Count == 0)
			{
				return null;
			}
			return new NominalThreadPropertiesProxy(liveTargets, this.ModifiesDocument);
		}

		/// <summary>
		/// Ranks thread-group properties for ordering: Minor Diameter is 1, Major Diameter is 2,
		/// and everything else, including null and properties from other categories, is 0.
		/// </summary>
		private static int GetSortOrderValue(PropertyData propertyData)
		{
			if (propertyData == null)
			{
				return 0;
			}
			if (propertyData.CategoryAttribute != Resources.NominalThreadGroup)
			{
				return 0;
			}
            if (propertyData.Name == NominalThreadResources.MinorDiameter)
            {
                return 1;
            }
            if (propertyData.Name == NominalThreadResources.MajorDiameter)
            {
                return 2;
            }
            return 0;
		}

		/// <summary>
		/// Sorts by rank first and falls back to PropertyData.DefaultCompare on ties. Example:
		/// Minor Diameter (1) against Type (0) gives 1, so Minor sorts after Type; Minor (1)
		/// against Major (2) gives -1, so the two diameters come last, minor before major.
		/// </summary>
		private static int ThreadPropertyComparer(object firstObj, object secondObj)
		{
			PropertyData propertyData = firstObj as PropertyData;
			PropertyData propertyData2 = secondObj as PropertyData;
			int sortOrderValue = NominalThreadPropertiesProxy.GetSortOrderValue(propertyData);
			int sortOrderValue2 = NominalThreadPropertiesProxy.GetSortOrderValue(propertyData2);
			if (sortOrderValue != sortOrderValue2)
			{
				// The ranks are only 0, 1 or 2, so this subtraction cannot overflow.
				return sortOrderValue - sortOrderValue2;
			}
			return PropertyData.DefaultCompare(propertyData, propertyData2);
		}

		/// <summary>
		/// Every row shares the ChangeThreadProperties command and ThreadPropertyComparer, and
		/// takes its initial value by calling its own getter right away.
		/// </summary>
		public NominalThreadPropertiesProxy(ICollection<INominalThread> nomThreads, bool modifiesDocument, bool showDebugProperties)
			: base(nomThreads, modifiesDocument, showDebugProperties, false)
		{
			// Type is always present. NominalThreadTypeConverter, together with
			// IValidValuesProvider<NominalThreadType>, offers only the two types in
			// validNominalThreadTypes.
			this.Properties.Add(new PropertyData("Type", NominalThreadResources.NominalThreadType, typeof(NominalThreadType), Resources.NominalThreadGroup, Resources.EmptyHelp, null, typeof(NominalThreadTypeConverter), this.GetNominalThreadType(), new SetterDelegate(this.SetNominalThreadType), new GetterDelegate(this.GetNominalThreadType), new PropertyDataComparer(NominalThreadPropertiesProxy.ThreadPropertyComparer), false, NominalThreadCommandHelper.ChangeThreadProperties));
            // Offset only makes sense for custom threads, so it is skipped unless at least one
            // live target is custom.
            if (this.AnyThreadsOfType(NominalThreadType.Custom))
			{
				this.Properties.Add(new PropertyData("Offset", Resources.NominalThreadCustomOffset, typeof(string), Resources.NominalThreadGroup, Resources.EmptyHelp, null, null, this.GetNominalThreadCustomOffset(), new SetterDelegate(this.SetNominalThreadCustomOffset), new GetterDelegate(this.GetNominalThreadCustomOffset), new PropertyDataComparer(NominalThreadPropertiesProxy.ThreadPropertyComparer), false, NominalThreadCommandHelper.ChangeThreadProperties));
			}
			// Series and Size are added together because both read the standard size choice;
			// threads that are not standard show an empty string in them.
			if (this.AnyThreadsOfType(NominalThreadType.StandardTable))
			{
				this.Properties.Add(new PropertyData("Series", Resources.NominalThreadStandardSeries, typeof(string), Resources.NominalThreadGroup, Resources.EmptyHelp, null, typeof(NominalThreadStandardTableStringConverter), this.GetNominalThreadStandardTable(), new SetterDelegate(this.SetNominalThreadStandardTable), new GetterDelegate(this.GetNominalThreadStandardTable), new PropertyDataComparer(NominalThreadPropertiesProxy.ThreadPropertyComparer), false, NominalThreadCommandHelper.ChangeThreadProperties));
				this.Properties.Add(new PropertyData("Size", Resources.NominalThreadStandardSize, typeof(string), Resources.NominalThreadGroup, Resources.EmptyHelp, null, typeof(NominalThreadStandardSizeStringConverter), this.GetNominalThreadStandardSize(), new SetterDelegate(this.SetNominalThreadStandardSize), new GetterDelegate(this.GetNominalThreadStandardSize), new PropertyDataComparer(NominalThreadPropertiesProxy.ThreadPropertyComparer), false, NominalThreadCommandHelper.ChangeThreadProperties));
			}
            this.Properties.Add(new PropertyData("Thread Depth Type", NominalThreadResources.NominalThreadDepthType, typeof(NominalThreadDepthType), Resources.NominalThreadGroup, Resources.EmptyHelp, null, typeof(NominalThreadDepthTypeConverter), this.GetNominalThreadDepthType(), new SetterDelegate(this.SetNominalThreadDepthType), new GetterDelegate(this.GetNominalThreadDepthType), new PropertyDataComparer(NominalThreadPropertiesProxy.ThreadPropertyComparer), false, NominalThreadCommandHelper.ChangeThreadProperties));
            // Depth is shown only when some live target has a depth value; through-all threads
            // with no value show an empty string.
            if (this.AnyHaveDepth)
            {
				this.Properties.Add(new PropertyData("Depth", NominalThreadResources.NominalThreadDepth, typeof(string), Resources.NominalThreadGroup, Resources.EmptyHelp, null, null, this.GetNominalThreadDepth(), new SetterDelegate(this.SetNominalThreadDepth), new GetterDelegate(this.GetNominalThreadDepth), new PropertyDataComparer(NominalThreadPropertiesProxy.ThreadPropertyComparer), false, NominalThreadCommandHelper.ChangeThreadProperties));
			}
            // The minor-diameter row is built before it is added, so a read-only attribute can be
            // attached first.
            PropertyData innerDiameterProperty = new PropertyData("Minor Diameter", NominalThreadResources.MinorDiameter, typeof(string), Resources.NominalThreadGroup, Resources.EmptyHelp, null, typeof(NominalThreadInnerDiameterStringConverter), this.GetNominalThreadInnerDiameter(), new SetterDelegate(this.SetNominalThreadInnerDiameter), new GetterDelegate(this.GetNominalThreadInnerDiameter), new PropertyDataComparer(NominalThreadPropertiesProxy.ThreadPropertyComparer), false, NominalThreadCommandHelper.ChangeThreadProperties);
            // Marked read-only unless at least one thread can have its inner diameter set and is
            // not on a nominal hole face; see AreAllInnerDiametersReadOnly.
            if (this.AreAllInnerDiametersReadOnly)
            {
                DynamicPropertyList.AddPropertyAttribute(innerDiameterProperty, ReadOnlyAttribute.Yes);
            }
            this.Properties.Add(innerDiameterProperty);
            PropertyData outerDiameterProperty = new PropertyData("Major Diameter", NominalThreadResources.MajorDiameter, typeof(string), Resources.NominalThreadGroup, Resources.EmptyHelp, null, typeof(NominalThreadOuterDiameterStringConverter), this.GetNominalThreadOuterDiameter(), new SetterDelegate(this.SetNominalThreadOuterDiameter), new GetterDelegate(this.GetNominalThreadOuterDiameter), new PropertyDataComparer(NominalThreadPropertiesProxy.ThreadPropertyComparer), false, NominalThreadCommandHelper.ChangeThreadProperties);
            // Read-only only when no target allows setting the outer diameter.
            if (this.AreAllOuterDiametersReadOnly)
			{
				DynamicPropertyList.AddPropertyAttribute(outerDiameterProperty, ReadOnlyAttribute.Yes);
			}
			this.Properties.Add(outerDiameterProperty);
		}

		/// <summary>
		/// Convenience overload that always passes true for showDebugProperties.
		/// </summary>
		public NominalThreadPropertiesProxy(ICollection<INominalThread> nomThreads, bool modifiesDocument)
			:
			this(nomThreads, modifiesDocument, true)
		{
		}

		/// <summary>
		/// Scans the live targets and returns as soon as one matches, so an empty selection gives
		/// false.
		/// </summary>
		private bool AnyThreadsOfType(NominalThreadType type)
		{
			foreach (INominalThread nomThread in GetLiveTargets())
			{
				if (nomThread.ThreadType == type)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// True as soon as any live target has a depth value. It decides whether the Depth row is
		/// created.
		/// </summary>
		private bool AnyHaveDepth
		{
			get
			{
				foreach (INominalThread nomThread in GetLiveTargets())
				{
					if (nomThread.Depth.HasValue)
					{
						return true;
					}
				}
				return false;
			}
		}

        /// <summary>
        /// Lazily maps each evaluation to its master with Occurrence.GetMaster. A null sequence
        /// yields nothing rather than throwing. Two occurrences of the same master both map to it,
        /// so a master can appear more than once.
        /// </summary>
        private IEnumerable<TEvaluation> WalkMasters<TEvaluation>(IEnumerable<TEvaluation> evals)
            where TEvaluation : class, IEvaluation
        {
            if (evals == null)
            {
                yield break;
            }
            foreach (TEvaluation eval in evals)
            {
                yield return Occurrence.GetMaster(eval);
            }
        }

        /// <summary>
        /// Base filter used by the other walkers: it skips null targets and targets whose delete
        /// state reports deleted. The cast means each target must implement IDeleteStateProvider.
        /// </summary>
        private IEnumerable<INominalThread> WalkAllThreads
        {
            get
            {
                foreach (INominalThread nomThread in this.Targets)
                {
                    if ((nomThread != null && !((IDeleteStateProvider)nomThread).IsDeleted))
                    {
                        yield return nomThread;
                    }
                }
            }
        }

        /// <summary>
        /// Getters read from these masters rather than from the occurrences.
        /// </summary>
        private IEnumerable<INominalThread> WalkAllThreadMasters
        {
            get
            {
                return this.WalkMasters(this.WalkAllThreads);
            }
        }

        /// <summary>
        /// Blind threads are the live targets with a depth value. Depth edits go only to these.
        /// </summary>
        private IEnumerable<INominalThread> WalkBlindThreads
        {
            get
            {
                foreach (INominalThread nomThread in this.Targets)
                {
                    if ((nomThread != null && !((IDeleteStateProvider)nomThread).IsDeleted))
                    {
                        if (nomThread.Depth.HasValue)
                        {
                            yield return nomThread;
                        }
                    }
                }
            }
        }

        private IEnumerable<INominalThread> WalkBlindThreadMasters
        {
            get
            {
                return this.WalkMasters(this.WalkBlindThreads);
            }
        }

        /// <summary>
        /// Live targets whose type is StandardTable. Size and series edits, and the diameter lists,
        /// use only these.
        /// </summary>
        private IEnumerable<INominalThread> WalkStandardThreads
        {
            get
            {
                foreach (INominalThread nomThread in this.Targets)
                {
                    if ((nomThread != null && !((IDeleteStateProvider)nomThread).IsDeleted))
                    {
                        if (nomThread.ThreadType == NominalThreadType.StandardTable)
                        {
                            yield return nomThread;
                        }
                    }
                }
            }
        }

		private IEnumerable<INominalThread> WalkStandardThreadMasters
		{
			get
			{
				return this.WalkMasters(this.WalkStandardThreads);
			}
		}

        /// <summary>
        /// Live targets whose type is Custom. Offset edits go only to these.
        /// </summary>
        private IEnumerable<INominalThread> WalkCustomThreads
        {
            get
            {
                foreach (INominalThread nomThread in this.Targets)
                {
                    if ((nomThread != null && !((IDeleteStateProvider)nomThread).IsDeleted))
                    {
                        if (nomThread.ThreadType == NominalThreadType.Custom)
                        {
                            yield return nomThread;
                        }
                    }
                }
            }
        }

        private IEnumerable<INominalThread> WalkCustomThreadMasters
        {
            get
            {
                return this.WalkMasters(this.WalkCustomThreads);
            }
        }

        /// <summary>
        /// Keeps only the threads for which SetNominalThreadDiameterCommand.CanSetDiameter allows
        /// the requested side, where inner is true for minor and false for major. Both the
        /// read-only checks and the diameter setters use it.
        /// </summary>
        private IEnumerable<INominalThread> WalkThreadsWithSettableDiameters(bool inner)
        {
            foreach (INominalThread nomThread in this.WalkAllThreads)
            {
                if (SetNominalThreadDiameterCommand.CanSetDiameter(nomThread, inner))
                {
                    yield return nomThread;
                }
            }
        }

        /// <summary>
        /// Converts an edited value to a length in the proxy's Units through
        /// NominalThreadCommandHelper.DemandLength.
        /// </summary>
        private double DemandLength(object valueObj)
        {
            return NominalThreadCommandHelper.DemandLength(Units, valueObj);
        }

        private object GetOneNominalThreadDepthType(INominalThread nomThread)
        {
            return nomThread.DepthType;
        }

        /// <summary>
        /// Common depth type across all live thread masters.
        /// </summary>
        private object GetNominalThreadDepthType()
        {
            return PropertiesHelper.GetCommonValue(this.WalkAllThreadMasters, new GetCommonValueDelegate<INominalThread>(GetOneNominalThreadDepthType));
        }

        /// <summary>
        /// A null value is ignored. Otherwise the change runs as one ChangeThreadProperties
        /// command, and the worker calls ApplySetNominalThreadDepthType for each live thread.
        /// </summary>
        private void SetNominalThreadDepthType(object value)
        {
            if (value == null)
            {
                return;
            }
            Session.Current.ExecuteCommand(NominalThreadCommandHelper.ChangeThreadProperties,
                new Task(new ModifyNominalThreadWorker<object>(WalkAllThreads, ApplySetNominalThreadDepthType, value).SetValue));
        }

        /// <summary>
        /// Returns whether the thread was changed. The depth type is switched by setting or
        /// clearing Depth, never by assigning DepthType directly.
        /// </summary>
        private bool ApplySetNominalThreadDepthType(INominalThreadMaster nomThread, INominalThread nomThreadOcc, object value)
        {
            NominalThreadDepthType depthType = (NominalThreadDepthType)value;
            // Picking the current type again is a no-op and reports no change.
            if (nomThread.DepthType == depthType)
            {
                return false;
            }
            switch (depthType)
            {
                case NominalThreadDepthType.Blind:
                    double calculatedDepth;
                    // Going to blind needs a default depth from the thread geometry. If none can
                    // be computed, the thread is left as it was and false is returned.
                    if (NominalThreadGeometryHelper.TryCalculateDefaultDepthValue(nomThread, out calculatedDepth))
                    {
                        nomThread.Depth = calculatedDepth;
                        return true;
                    }
                    return false;
                case NominalThreadDepthType.ThroughAll:
                    // Clearing Depth is what makes a thread through-all.
                    nomThread.Depth = null;
                    return true;
                default:
                    return false;
            }
        }

		private object GetOneNominalThreadType(INominalThread nomThread)
		{
			return nomThread.ThreadType;
		}

		private object GetNominalThreadType()
		{
            return PropertiesHelper.GetCommonValue(this.WalkAllThreadMasters, new GetCommonValueDelegate<INominalThread>(GetOneNominalThreadType));
        }

		/// <summary>
		/// Unlike the depth-type setter this does not screen out null, so the value goes straight
		/// to the worker and ApplySetNominalThreadType casts it.
		/// </summary>
		private void SetNominalThreadType(object value)
		{
			Session.Current.ExecuteCommand(NominalThreadCommandHelper.ChangeThreadProperties, new Task(new ModifyNominalThreadWorker<object>(WalkAllThreads, ApplySetNominalThreadType, value).SetValue));
		}

        /// <summary>
        /// Tries each candidate in its own transaction, in list order, and keeps the first one that
        /// does not make a satisfied thread unsatisfied. Example: the thread is satisfied and the
        /// choices are [A, B]; A leaves the master unsatisfied, so its transaction is disposed
        /// without Commit; B leaves it satisfied, so it is committed and true is returned.
        /// </summary>
        private bool TryMultipleSizeChoices(INominalThread nomThread, ICollection<NominalThreadSizeChoice> sizeChoices)
        {
            // Null input returns false without reporting; an empty list falls through to the
            // failure report below.
            if (sizeChoices == null || nomThread == null)
            {
                return false;
            }
            foreach (NominalThreadSizeChoice choice in sizeChoices)
            {
                using (Transaction collideTransaction = new Transaction())
                {
                    // Read before the choice is applied, so the test below compares the thread's
                    // state before and after the change.
                    bool oldSatisfied = nomThread.IsSatisfied;
                    nomThread.SizeChoice = choice;
                    INominalThreadMaster nomThread2 = nomThread.GetMaster();
                    // Geometry is rebuilt on the master so that IsSatisfied reflects the new size.
                    nomThread2.UpdateGeometry(false);
                    // A thread that was already unsatisfied accepts the first candidate, because
                    // it has nothing to lose.
                    if (nomThread2.IsSatisfied || !oldSatisfied)
                    {
                        collideTransaction.Commit();
                        return true;
                    }
                }
            }
            // Reached when no candidate could be kept, so the user sees an error status.
            Session.Current.StatusQueue.ReportStatus(NominalThreadCommandHelper.NominalThreadPropertyModificationFailed, StatusMessageType.Error);
            return false;
        }

        /// <summary>
        /// Returns whether the thread was changed; setting the type it already has is a no-op.
        /// </summary>
        private bool ApplySetNominalThreadType(INominalThreadMaster nomThread, INominalThread nomThreadOcc, object value)
		{
            NominalThreadType threadType = (NominalThreadType)value;
            if (nomThread.ThreadType == threadType)
            {
                return false;
            }
            switch (threadType)
            {
                case NominalThreadType.StandardTable:
                    List<NominalThreadSizeChoice> standardSizeChoices = new List<NominalThreadSizeChoice>();
                    // Candidates come from every size table. The && stops early, without trying
                    // any size, when the candidates cannot be built because the thread has no
                    // axis.
                    return AddCandidateStandardSizes(NominalThreadSizeTable.SizeTables, nomThread, standardSizeChoices)
                        && TryMultipleSizeChoices(nomThread, standardSizeChoices);
                case NominalThreadType.Custom:
                    // The custom offset starts from the magnitude of the current effective offset,
                    // so the thread keeps its present size when it becomes custom.
                    NominalThreadCustomSizeChoice choice = new NominalThreadCustomSizeChoice(System.Math.Abs(nomThread.EffectiveOffset));
                    nomThread.SizeChoice = choice;
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Fills sizeChoices with standard sizes suited to the thread's faces. Each default choice
        /// is followed by its neighbouring sizes in the same table, so TryMultipleSizeChoices tries
        /// the default before its neighbours. Returns false only when no thread axis is found;
        /// otherwise it returns true, even if nothing was added.
        /// </summary>
        private bool AddCandidateStandardSizes(ICollection<NominalThreadSizeTable> tables, INominalThread nomThread, IList<NominalThreadSizeChoice> sizeChoices)
        {
            ILine threadAxis;
            if (!NominalThreadHelper.TryGetThreadAxis(nomThread, out threadAxis))
            {
                return false;
            }
            INominalFace firstThreadedFace = nomThread.LastSeedThreadedFace;
            // Visits the faces that Walk.Over yields, starting from the first thread face, and
            // asks for the default series and size for each of them within the given tables.
            foreach (IDesignFace thisFace in Walk.Over((IDesignFace)NominalThreadGeometryHelper.GetFirstThreadFace(nomThread), (IDesignFace)null))
            {
                ICollection<NominalThreadStandardSizeChoiceBase> standardSizeChoices = NominalThreadGeometryHelper.GetDefaultStandardSeriesAndSizeCollection(tables, nomThread.LastSeedThreadedFace, thisFace, threadAxis, Units, nomThread.IsInner);
                if (standardSizeChoices != null)
                {
                    foreach (NominalThreadStandardSizeChoiceBase defaultStandardSizeChoice in standardSizeChoices)
                    {
                        // Contains keeps the list free of duplicates, judged by the choice type's
                        // equality, when several faces give the same default.
                        if (!sizeChoices.Contains(defaultStandardSizeChoice))
                        {
                            sizeChoices.Add(defaultStandardSizeChoice);
                        }
                        string seriesName = defaultStandardSizeChoice.SeriesName;
                        string sizeName = defaultStandardSizeChoice.SizeName;
                        NominalThreadSizeTable table;
                        int iSizeIndex;
                        // Looks up the default's position in its table so the sizes just below and
                        // just above it can be offered as fallbacks.
                        if (NominalThreadSizeTable.TryGetTable(seriesName, out table) && table.TryGetSizeIndex(sizeName, out iSizeIndex))
                        {
                            // Example: a default at index 5 also offers the sizes at index 4 and
                            // index 6. Index 0 has no lower neighbour, and the last index has no
                            // upper one.
                            if (iSizeIndex > 0)
                            {
                                NominalThreadStandardSizeChoiceBase previousSizeChoice = NominalThreadStandardSizeChoiceBase.Create(seriesName, ((ReadOnlyList<NominalThreadSize>)table)[iSizeIndex - 1].Name);
                                // A neighbour is kept only if it fits the seed threaded face, or
                                // unconditionally when there is no such face.
                                if ((firstThreadedFace == null || previousSizeChoice.IsValidForThreadedFace(firstThreadedFace, threadAxis, nomThread.IsInner)) && !sizeChoices.Contains(previousSizeChoice))
                                {
                                    sizeChoices.Add(previousSizeChoice);
                                }
                            }
                            if (iSizeIndex + 1 < ((ReadOnlyCollection<NominalThreadSize>)table).Count)
                            {
                                NominalThreadStandardSizeChoiceBase nextSizeChoice = NominalThreadStandardSizeChoiceBase.Create(seriesName, ((ReadOnlyList<NominalThreadSize>)table)[iSizeIndex + 1].Name);
                                if ((firstThreadedFace == null || nextSizeChoice.IsValidForThreadedFace(firstThreadedFace, threadAxis, nomThread.IsInner)) && !sizeChoices.Contains(nextSizeChoice))
                                {
                                    sizeChoices.Add(nextSizeChoice);
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }

		/// <summary>
		/// Placement is given as the resource text for inner or outer, chosen by IsInner.
		/// </summary>
		private object GetOneNominalThreadPlacementType(INominalThread nomThread)
		{
			if (nomThread.IsInner)
			{
				return NominalThreadResources.InnerThread;
			}
			return NominalThreadResources.OuterThread;
		}

		private object GetNominalThreadPlacementType()
		{
			return PropertiesHelper.GetCommonValue(this.WalkAllThreadMasters, new GetCommonValueDelegate<INominalThread>(GetOneNominalThreadPlacementType));
        }

        /// <summary>
        /// True when no thread allows setting the outer diameter. The loop body returns on the
        /// first thread it finds.
        /// </summary>
        private bool AreAllOuterDiametersReadOnly
        {
            get
            {
                foreach (INominalThread nomThread in this.WalkThreadsWithSettableDiameters(false))
				{
                    return false;
                }
                return true;
            }
        }

        private IEnumerable<INominalThread> WalkThreadsWithSettableOuterDiameters
        {
            get
            {
                return this.WalkThreadsWithSettableDiameters(false);
            }
        }

        /// <summary>
        /// Formats the outer diameter in the proxy's Units. If the thread cannot give one, or the
        /// lookup throws, the result is an empty string, so the grid never sees an exception.
        /// </summary>
        private object GetOneNominalThreadOuterDiameter(INominalThread nomThread)
		{
			try
			{
                double outerDiameter;
                if (nomThread.TryGetOuterDiameter(out outerDiameter))
				{
					return Length.Format(outerDiameter, Units, false);
				}
				return string.Empty;
			}
			catch (Exception)
			{
				return string.Empty;
			}
		}

		private object GetNominalThreadOuterDiameter()
		{
            return PropertiesHelper.GetCommonValue(this.WalkAllThreadMasters, new GetCommonValueDelegate<INominalThread>(GetOneNominalThreadOuterDiameter));
        }

		/// <summary>
		/// Passes only the threads whose outer diameter can be set, so read-only threads in a mixed
		/// selection stay untouched.
		/// </summary>
		private void SetNominalThreadOuterDiameter(object value)
		{
            SetNominalThreadDiameterCommand.Execute(InteractionWindow.ActiveWindow, this.WalkThreadsWithSettableOuterDiameters, false, value);
		}

        /// <summary>
        /// A settable thread counts as editable only when NominalHole.GetNominalHole finds no hole
        /// for its seed threaded face. The result is true when no thread passes both tests,
        /// including an empty selection.
        /// </summary>
        private bool AreAllInnerDiametersReadOnly
        {
            get
            {
                foreach (INominalThread nomThread in this.WalkThreadsWithSettableDiameters(true))
                {
                    if (NominalHole.GetNominalHole(nomThread.LastSeedThreadedFace) == null)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        private IEnumerable<INominalThread> WalkThreadsWithSettableInnerDiameters
        {
            get
            {
                return this.WalkThreadsWithSettableDiameters(true);
            }
        }

        /// <summary>
        /// Same pattern as the outer diameter: a formatted length, or an empty string on failure or
        /// exception.
        /// </summary>
        private object GetOneNominalThreadInnerDiameter(INominalThread nomThread)
        {
            try
            {
                double innerDiameter;
                if (nomThread.TryGetInnerDiameter(out innerDiameter))
                {
                    return Length.Format(innerDiameter, Units, false);
                }
                return string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        private object GetNominalThreadInnerDiameter()
        {
            return PropertiesHelper.GetCommonValue(this.WalkAllThreadMasters, new GetCommonValueDelegate<INominalThread>(GetOneNominalThreadInnerDiameter));
        }

        /// <summary>
        /// Unlike the read-only check, this applies to every thread whose inner diameter can be
        /// set, including those on hole faces.
        /// </summary>
        private void SetNominalThreadInnerDiameter(object value)
        {
            SetNominalThreadDiameterCommand.Execute(InteractionWindow.ActiveWindow, this.WalkThreadsWithSettableInnerDiameters, true, value);
        }

        /// <summary>
        /// A thread with no depth value shows an empty string.
        /// </summary>
        private object GetOneNominalThreadDepth(INominalThread nomThread)
        {
            if (!nomThread.Depth.HasValue)
            {
                return string.Empty;
            }
            return Length.Format(nomThread.Depth.Value, Units, false);
        }

        private object GetNominalThreadDepth()
        {
            return PropertiesHelper.GetCommonValue(this.WalkAllThreadMasters, new GetCommonValueDelegate<INominalThread>(GetOneNominalThreadDepth));
        }

        /// <summary>
        /// Applies only to blind threads; through-all threads in the selection keep having no
        /// depth.
        /// </summary>
        private void SetNominalThreadDepth(object value)
		{
            SetNominalThreadDepthCommand.Execute(InteractionWindow.ActiveWindow, this.WalkBlindThreads, value);
		}

        /// <summary>
        /// Non-custom threads show an empty string. Custom ones show the magnitude of their offset,
        /// matching how the Custom case in ApplySetNominalThreadType stores it.
        /// </summary>
        private object GetOneNominalThreadCustomOffset(INominalThread nomThread)
        {
            NominalThreadCustomSizeChoice customChoice = nomThread.GetSizeChoice<NominalThreadCustomSizeChoice>();
            if (customChoice == null)
            {
                return string.Empty;
            }
            return Length.Format(System.Math.Abs(customChoice.Offset), Units, false);
        }

        private object GetNominalThreadCustomOffset()
        {
            return PropertiesHelper.GetCommonValue(this.WalkAllThreadMasters, new GetCommonValueDelegate<INominalThread>(GetOneNominalThreadCustomOffset));
        }

        /// <summary>
        /// Restricted to custom threads, so standard threads in a mixed selection are not changed.
        /// </summary>
        private void SetNominalThreadCustomOffset(object value)
		{
			SetNominalThreadCustomOffsetCommand.Execute(InteractionWindow.ActiveWindow, this.WalkCustomThreads, value);
		}

        /// <summary>
        /// Non-standard threads show an empty string; standard ones show their size name.
        /// </summary>
        private object GetOneNominalThreadStandardSize(INominalThread nomThread)
        {
            NominalThreadStandardSizeChoiceBase standardChoice = nomThread.GetSizeChoice<NominalThreadStandardSizeChoiceBase>();
            if (standardChoice == null)
            {
                return string.Empty;
            }
            return standardChoice.SizeName;
        }

        private object GetNominalThreadStandardSize()
        {
            return PropertiesHelper.GetCommonValue(this.WalkAllThreadMasters, new GetCommonValueDelegate<INominalThread>(GetOneNominalThreadStandardSize));
        }

		/// <summary>
		/// Runs over the standard threads only, as one ChangeThreadProperties command.
		/// </summary>
		private void SetNominalThreadStandardSize(object value)
		{
            Session.Current.ExecuteCommand(NominalThreadCommandHelper.ChangeThreadProperties, new Task(new ModifyNominalThreadWorker<object>(WalkStandardThreads, ApplySetNominalThreadStandardSize, value).SetValue));
		}

        /// <summary>
        /// Keeps the thread's current series and swaps only the size name. A thread with no
        /// standard choice is left alone and reports no change.
        /// </summary>
        private bool ApplySetNominalThreadStandardSize(INominalThreadMaster nomThread, INominalThread nomThreadOcc, object valueObj)
        {
            string sizeName = (string)valueObj;
            NominalThreadStandardSizeChoiceBase oldSizeChoice = (NominalThreadStandardSizeChoiceBase)nomThread.GetSizeChoice<NominalThreadStandardSizeChoiceBase>();
            if (oldSizeChoice == null)
            {
                return false;
            }
            NominalThreadStandardSizeChoiceBase sizeChoice = NominalThreadStandardSizeChoiceBase.Create(oldSizeChoice.SeriesName, sizeName);
            double majorDiameter;
            // The major-diameter lookup checks that the name is a real size in that series before
            // the thread is touched.
            if (!sizeChoice.TryGetMajorDiameter(out majorDiameter))
            {
                Session.Current.StatusQueue.ReportStatus(Resources.InvalidProperty, StatusMessageType.Error);
                return false;
            }
            // Once the new choice is set, UpdateNominalThreadCommand brings the thread up to date.
            nomThread.SizeChoice = sizeChoice;
            UpdateNominalThreadCommand.Execute(InteractionWindow.ActiveWindow, nomThread);
            return true;
        }

        /// <summary>
        /// Lists the sizes offered for the Size drop-down, based on the distinct, non-empty tables
        /// used by the live standard threads. No tables gives an empty list. A single table gives
        /// all of its size names in table order.
        /// </summary>
        ICollection IStringValidValuesProvider<NominalThreadStandardSizeStringConverter>.ValidValues
		{
			get
			{
                LazyList<NominalThreadSizeTable> candidateTables;
                candidateTables = default(LazyList<NominalThreadSizeTable>);
                foreach (INominalThread nomThread in GetLiveTargets())
                {
                    NominalThreadStandardSizeChoiceBase standardSizeChoice = nomThread.GetSizeChoice<NominalThreadStandardSizeChoiceBase>();
                    if (standardSizeChoice != null)
                    {
                        NominalThreadSizeTable table = standardSizeChoice.NominalThreadSizeTable;
                        // Each table is counted once, and tables with no sizes are ignored.
                        if (table != null && ((ReadOnlyCollection<NominalThreadSize>)table).Count >= 1 && !candidateTables.Contains(table))
                        {
                            candidateTables.Add(table);
                        }
                    }
                }
                if (candidateTables.Count < 1)
                {
                    return EmptyArray<string>.Default;
                }
                if (candidateTables.Count == 1)
                {
                    List<string> sizeCollection = new List<string>(((ReadOnlyCollection<NominalThreadSize>)candidateTables[0]).Count);
                    sizeCollection.AddRange(candidateTables[0].WalkSizeNames);
                    return sizeCollection;
                }
                // With several tables, the sets of size names are combined with the Set ^
                // operator; the result below keeps the first table's order.
                Set<string> union = null;
                foreach (NominalThreadSizeTable candidateTable in candidateTables)
                {
                    if (union == null)
                    {
                        union = new Set<string>(candidateTable.WalkSizeNames);
                    }
                    else
                    {
                        union = union ^ new Set<string>(candidateTable.WalkSizeNames);
                    }
                }
                // An empty combined set gives an empty list rather than an empty List instance.
                if (union.Count < 1)
                {
                    return EmptyArray<string>.Default;
                }
                List<string> unionResult = new List<string>(union.Count);
                foreach (string sizeName in candidateTables[0].WalkSizeNames)
                {
                    if (union.Contains(sizeName))
                    {
                        unionResult.Add(sizeName);
                    }
                }
                return unionResult;
            }
		}

        private object GetOneNominalThreadStandardTable(INominalThread nomThread)
        {
            NominalThreadStandardSizeChoiceBase standardChoice = nomThread.GetSizeChoice<NominalThreadStandardSizeChoiceBase>();
            if (standardChoice == null)
            {
                return string.Empty;
            }
            return standardChoice.SeriesName;
        }

        private object GetNominalThreadStandardTable()
        {
            return PropertiesHelper.GetCommonValue(this.WalkAllThreadMasters, new GetCommonValueDelegate<INominalThread>(GetOneNominalThreadStandardTable));
        }

		private void SetNominalThreadStandardTable(object value)
		{
            Session.Current.ExecuteCommand(NominalThreadCommandHelper.ChangeThreadProperties, new Task(new ModifyNominalThreadWorker<object>(WalkStandardThreads, ApplySetNominalThreadStandardTable, value).SetValue));
		}

        /// <summary>
        /// Moves the thread to another series. Its current size name is kept when the new series
        /// has that size, and is otherwise replaced by the nearby candidates.
        /// </summary>
        private bool ApplySetNominalThreadStandardTable(INominalThreadMaster nomThread, INominalThread nomThreadOcc, object valueObj)
        {
            string seriesName = (string)valueObj;
            NominalThreadSizeTable table;
            // An unknown series name is reported as an invalid property and the thread is not
            // touched.
            if (!NominalThreadSizeTable.TryGetTable(seriesName, out table))
            {
                Session.Current.StatusQueue.ReportStatus(Resources.InvalidProperty, StatusMessageType.Error);
                return false;
            }
            List<NominalThreadSizeChoice> sizeChoices = new List<NominalThreadSizeChoice>();
            NominalThreadStandardSizeChoiceBase oldSizeChoice = (NominalThreadStandardSizeChoiceBase)nomThread.GetSizeChoice<NominalThreadStandardSizeChoiceBase>();
            if (oldSizeChoice != null)
            {
                double majorDiameter;
                // The current size name is tried in the new series first. It goes at the head of
                // the list, so TryMultipleSizeChoices prefers it.
                NominalThreadStandardSizeChoiceBase sizeChoice = NominalThreadStandardSizeChoiceBase.Create(seriesName, oldSizeChoice.SizeName);
                if (sizeChoice.TryGetMajorDiameter(out majorDiameter))
                {
                    sizeChoices.Add(sizeChoice);
                }
            }
            // Candidates are limited to the chosen table. The return value is not checked, so a
            // thread without an axis can still use the size carried over above.
            AddCandidateStandardSizes(new NominalThreadSizeTable[]
            {
                table
            }, nomThread, sizeChoices);
            // No usable size in the new series counts as an invalid value.
            if (sizeChoices.Count < 1)
            {
                Session.Current.StatusQueue.ReportStatus(Resources.InvalidProperty, StatusMessageType.Error);
                return false;
            }
            return this.TryMultipleSizeChoices(nomThread, sizeChoices);
        }

        /// <summary>
        /// Lists the series for the Series drop-down. Non-empty tables whose names start with "ISO"
        /// or "UN" come first, sorted. All other tables follow, sorted separately, and this
        /// includes empty ISO or UN tables.
        /// </summary>
        ICollection IStringValidValuesProvider<NominalThreadStandardTableStringConverter>.ValidValues
		{
			get
			{
                ICollection<NominalThreadSizeTable> allTables = NominalThreadSizeTable.SizeTables;
                List<string> result = new List<string>(allTables.Count);
                List<string> backUpResult = new List<string>();
                foreach (NominalThreadSizeTable table in allTables)
                {
                    if (((ReadOnlyCollection<NominalThreadSize>)table).Count > 0)
                    {
                        if (table.SeriesName.StartsWith("ISO") || table.SeriesName.StartsWith("UN"))
                        {
                            result.Add(table.SeriesName);
                            continue;
                        }
                    }
                    backUpResult.Add(table.SeriesName);
                }
                result.Sort();
                backUpResult.Sort();
                result.AddRange(backUpResult);
                return result;
			}
		}

		/// <summary>
		/// The only thread types offered in the Type drop-down; one shared array serves every
		/// proxy.
		/// </summary>
		private static NominalThreadType[] validNominalThreadTypes = new NominalThreadType[]
		{
            NominalThreadType.StandardTable,
			NominalThreadType.Custom
		};

		ICollection<NominalThreadType> IValidValuesProvider<NominalThreadType>.ValidValues
		{
			get
			{
				return NominalThreadPropertiesProxy.validNominalThreadTypes;
			}
		}

        /// <summary>
        /// Expects values in ascending order and formats each in the proxy's Units. A value is
        /// dropped when it equals the previous one within Accuracy.EqualLengths. Example: 5.0, 5.0
        /// + tiny, 6.0 gives two strings when the first two count as equal lengths. Null or empty
        /// input gives an empty array.
        /// </summary>
        private ICollection ConvertValueToStringCollection(ICollection<double> values)
        {
            if (values == null || values.Count < 1)
            {
                return EmptyArray<string>.Default;
            }
            double? oldInnerDiameter;
            oldInnerDiameter = default(double?);
            List<string> results = new List<string>();
            foreach (double innerDiameter in values)
            {
                if (!oldInnerDiameter.HasValue || !Accuracy.EqualLengths(oldInnerDiameter.Value, innerDiameter))
                {
                    results.Add(Length.Format(innerDiameter, Units, false));
                }
                // The comparison is always against the value just before, not the last one kept,
                // so a run of closely spaced values collapses to its first member.
                oldInnerDiameter = innerDiameter;
            }
            return results;
        }

        /// <summary>
        /// Minor diameters of the standard choices on the standard thread masters. SortedSet
        /// removes exact duplicates and sorts them before formatting. Any exception gives null.
        /// </summary>
        ICollection IStringValidValuesProvider<NominalThreadInnerDiameterStringConverter>.ValidValues
        {
            get
            {
                try
                {
                    SortedSet<double> innerDiameters = new SortedSet<double>();
                    foreach (INominalThread nomThread in this.WalkStandardThreadMasters)
                    {
                        NominalThreadStandardSizeChoiceBase standardSizeChoice = nomThread.GetSizeChoice<NominalThreadStandardSizeChoiceBase>();
                        if (standardSizeChoice != null)
                        {
                            double innerDiameter;
                            if (standardSizeChoice.TryGetMinorDiameter(out innerDiameter))
                            {
                                innerDiameters.Add(innerDiameter);
                            }
                        }
                    }
                    return this.ConvertValueToStringCollection(innerDiameters);
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Public, not explicit, so it is the implementation of the outer-diameter converter's
        /// provider: the major diameters of the standard choices, gathered and formatted the same
        /// way as the minor ones, or null on exception.
        /// </summary>
        public ICollection ValidValues
        {
            get
            {
                try
                {
                    SortedSet<double> outerDiameters = new SortedSet<double>();
                    foreach (INominalThread nomThread in this.WalkStandardThreadMasters)
                    {
                        NominalThreadStandardSizeChoiceBase standardSizeChoice = nomThread.GetSizeChoice<NominalThreadStandardSizeChoiceBase>();
                        if (standardSizeChoice != null)
                        {
                            double outerDiameter;
                            if (standardSizeChoice.TryGetMajorDiameter(out outerDiameter))
                            {
                                outerDiameters.Add(outerDiameter);
                            }
                        }
                    }
                    return this.ConvertValueToStringCollection(outerDiameters);
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }
    }

    /// <summary>
    /// Has no members. The Size row names it as its converter type, and it is the type argument of
    /// one of the string valid-values providers the proxy implements, which supplies that row's
    /// list.
    /// </summary>
    internal sealed class NominalThreadStandardSizeStringConverter : ValidValuesStringConverter
    {
    }
}
