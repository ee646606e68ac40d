/*
 * Changes the tessellation quality of the bodies held by a body-properties proxy as an undoable,
 * journaled command. The first static Execute builds the command and hands it to the current
 * session. Apply copies the quality and tolerances into a request object and passes it to the
 * graphics scene. If the request comes back with affected documents, Apply records an undo action
 * and marks each of those documents modified. Signature and the string overload of Execute work as
 * a pair for the journal: a preset quality is written as its integer and a custom one as XML of
 * the three tolerances, and replay parses that text back into a proxy.
 */
using System;
using System.Linq;
using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.Geometry;
using System.Xml.Serialization;
using OblaLio.Xml.Serialization;
namespace OblaLio
{
    public class ChangeBodyTessellationQualityCommand : ICommand, ICommandBase, IJournalCommand
    {
        NominalBodyPropertiesProxy bodyProperties;
        TessellationQualityProxy qualityProxy;
        /// <summary>
        /// Private, so instances come only from the static Execute, which runs them through the
        /// session.
        /// </summary>
        ChangeBodyTessellationQualityCommand(NominalBodyPropertiesProxy props, TessellationQualityProxy proxy)
        {
            this.qualityProxy = proxy;
            this.bodyProperties = props;
        }
        static public bool Execute(NominalBodyPropertiesProxy props, TessellationQualityProxy proxy)
        {
            return Session.Current.ExecuteCommand(new ChangeBodyTessellationQualityCommand(props, proxy));
        }
        public void Apply()
        {
            // GetUndoInfo is set so this same object can carry undo data back from the scene call.
            // Its AffectedDocuments is read afterwards and the object itself becomes the undo
            // record.
            SetBodyTessellationQualityInfo undoInfo = new SetBodyTessellationQualityInfo {GetUndoInfo = true, Quality = qualityProxy.quality, 
                SurfaceTol = qualityProxy.surfaceTol, NormalTol = qualityProxy.normalTol, MaxEdgeLength = qualityProxy.maxEdgeLength};
            GraphicsSceneContext.SetBodyTessellationQuality(bodyProperties.Targets, undoInfo);
            // When the scene call leaves AffectedDocuments null, no undo action is recorded and no
            // document is marked modified.
            if(undoInfo.AffectedDocuments != null)
            {
                UndoManagerBase.Instance.AddUndoAction(new UndoSetBodyTessellationQuality(undoInfo, true), UndoActionType.Any);
                foreach(var doc in undoInfo.AffectedDocuments)
                    doc.SetModifiedUndoable(true);
            }
        }

        public void Prepare()
        {
        }
        public void Complete()
        {
        }
        public void Finally(bool succeeded)
        {
        }
        /// <summary>
        /// Never aborted. Prepare, Complete and Finally are empty, so all the work happens in
        /// Apply.
        /// </summary>
        public bool IsAborted { get { return false; } }
        public string Name { get { return Properties.Resources.ChangeBodyTessellationQualityCommandName; } }

        /// <summary>
        /// Shape of the custom tolerances in the journal signature. The field names become XML
        /// element names, so renaming them changes what the string Execute can read back.
        /// </summary>
        [Serializable]
        public class CustomTessellationSettings
        {
            public double SurfaceTolerance;
            public double NormalTolerance;
            public double MaxEdgeLength;
        }
        public static bool Execute(NominalBodyPropertiesProxy bodyProps, string xml)
        {
            try
            {
                TessellationQualityProxy qualityProxy = new TessellationQualityProxy();

                // Custom settings are recognised by the type name appearing anywhere in the text.
                // Any other text must be a plain integer quality, so "2" gives quality 2 and
                // non-numeric text throws and returns false.
                if (xml.Contains("CustomTessellationSettings"))
                {
                    CustomTessellationSettings customSettings = XmlNoNamespaceWriter.FromXmlString<CustomTessellationSettings>(xml);

                    qualityProxy.quality = TessellationInfo.CustomTessellationQuality;
                    qualityProxy.surfaceTol = customSettings.SurfaceTolerance;
                    qualityProxy.normalTol = customSettings.NormalTolerance;
                    qualityProxy.maxEdgeLength = customSettings.MaxEdgeLength;
                }
                else
                    qualityProxy.quality = int.Parse(xml);
                
                // True is returned whatever the session call reports. Only an exception from
                // parsing or execution gives false.
                Execute(bodyProps, qualityProxy);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            
        }

        public string Signature
        {
            get
            {
                // Values below the custom marker are preset levels and are journaled as a bare
                // integer. The marker or anything above it writes the three tolerances as XML, and
                // the string Execute turns that XML back into the custom quality.
                if (qualityProxy.quality < TessellationInfo.CustomTessellationQuality)
                    return qualityProxy.quality.ToString();

                var customsettings = new CustomTessellationSettings { SurfaceTolerance = qualityProxy.surfaceTol, NormalTolerance = qualityProxy.normalTol, MaxEdgeLength = qualityProxy.maxEdgeLength,  };
                return XmlNoNamespaceWriter.ToXmlString(customsettings);
            }
        }
        public bool IsJournaledBeforeExecuted { get { return true; } }
    }
    
}
