/*
 * Applies a batch of material edits (delete, new, copy, rename, apply) to the document settings as
 * one journaled command. Execute builds the command and runs it through the current session. The
 * string overload first parses the batch from XML, the same form that Signature produces. Apply
 * walks the changes in list order, passing each to TryApplyMaterialSelectionChange. Apply
 * operations hand the chosen material to the proxy, and the other operations edit
 * docSettings.Materials directly. MaterialSelectionChange is the serializable record of one edit:
 * Name holds the material acted on, and NewName holds the target name for rename and copy.
 */
using System;
using OblaLio.Modeler;
using OblaLio.Commands;
using OblaLio.Journal;
using OblaLio.Properties;
using OblaLio.UserInterface;
using OblaLio.Xml.Serialization;
using System.Diagnostics;

namespace OblaLio
{
  /// <summary> A journaled command that applies a list of material changes to the document settings
  /// through an <see cref="IMaterialPropertiesProxy"/>. </summary>
  public class MaterialSelectionApplyChangesCommand : ICommand, IJournalCommand
  {
    /// <summary>
    /// Holds the batch to run, the settings it edits and the proxy that receives applied materials.
    /// All three are checked for null when the command is built.
    /// </summary>
    private MaterialSelectionChange[] applyChangesList;
    private IDocumentSettings docSettings;
    private IMaterialPropertiesProxy proxy;

    /// <summary> Create the command associated with the list. </summary>
    private MaterialSelectionApplyChangesCommand(MaterialSelectionChange[] applyChangesList, IDocumentSettings docSettings, IMaterialPropertiesProxy proxy)
    {
      Argument.IsNotNull("applyChangesList", applyChangesList);
      Argument.IsNotNull("docSettings", docSettings);
      Argument.IsNotNull("proxy", proxy);
      this.applyChangesList = applyChangesList;
      this.docSettings = docSettings;
      this.proxy = proxy;

    }

    public static bool Execute(MaterialSelectionChange[] applyChangesList, IDocumentSettings docSettings, IMaterialPropertiesProxy proxy)
    {
      MaterialSelectionApplyChangesCommand command = new MaterialSelectionApplyChangesCommand(applyChangesList, docSettings, proxy);
      // Returns whatever the session reports for running the command.
      return Session.Current.ExecuteCommand(command);
    }

    private static void TryApplyMaterialSelectionChange(MaterialSelectionChange change, IDocumentSettings docSettings, IMaterialPropertiesProxy proxy)
    {
      switch (change.Operation)
      {
        // Every material with a matching name is deleted, not only the first one.
        case MaterialOperation.Delete:
          foreach (IMaterial mat in docSettings.Materials)
          {
            if (mat.Name == change.Name)
            {
              mat.Delete();
            }
          }
          break;
        case MaterialOperation.New:
          BodyMaterial.Create(docSettings, change.Name, BodyMaterial.UnknownMaterialDensity);
          break;
        // If several materials match, the last one's density and properties are copied. If none
        // match, the copy gets the unknown-density marker and default properties. The copy is
        // created under NewName.
        case MaterialOperation.Copy:
          MaterialProperties materialProps = new MaterialProperties();
          double density = BodyMaterial.UnknownMaterialDensity;
          foreach (IMaterial mat in docSettings.Materials)
          {
            if (mat.Name == change.Name)
            {
              density = mat.Density;
              materialProps = mat.MaterialProperties;
            }
          }
          BodyMaterial.Create(docSettings, change.NewName, density, materialProps);
          break;
        // Only the first match is renamed. The return leaves at once, so a second material with
        // the same name keeps its name.
        case MaterialOperation.Rename:
          foreach (IMaterial mat in docSettings.Materials)
          {
            if (mat.Name == change.Name)
            {
              mat.Name = change.NewName;
              return;
            }
          }
          break;
        case MaterialOperation.Apply:
          // Library materials are looked up by name in MaterialLibraryTable. A library name with
          // no match sets nothing on the proxy.
          if (change.IsLibrary)
          {
            foreach (MaterialFromXML mat in MaterialLibraryTable.MaterialList)
            {
              if (mat.Name == change.Name)
              {
                proxy.SetMaterialProps(new MaterialProxy(mat.Name, mat.MaterialProperties, true, mat.GaugeTable));
              }
            }
          }
          else
          {
            bool matExists = false;
            foreach (IMaterial mat in docSettings.Materials)
            {
              if (mat.Name == change.Name)
              {
                proxy.SetMaterialProps(new MaterialProxy(mat.Name, mat.MaterialProperties, false, mat.MaterialGaugeTable));
                matExists = true;
              }
            }
            // An unknown document material is still passed on, as a proxy carrying only the name
            // and null properties.
            if (!matExists)
            {
              proxy.SetMaterialProps(new MaterialProxy(change.Name, null));
            }
          }

          break;
      }
    }

    #region ICommand Members

    public void Apply()
    {
      // Changes run in list order, so one batch can, for example, create a material and then apply
      // it by that name.
      foreach (MaterialSelectionChange change in applyChangesList)
      {
        TryApplyMaterialSelectionChange(change, docSettings, proxy);
      }
    }

    /// <summary>
    /// This and the other lifecycle hooks do nothing: all the work is in Apply, and IsAborted is
    /// always false.
    /// </summary>
    public void Prepare()
    {

    }

    public void Complete()
    {
    }

    public void Finally(bool succeeded)
    {
    }

    public bool IsAborted
    {
      get { return false; }
    }

    public string Name
    {
      get { return Resources.ChangeMaterialProperties; }
    }
    #endregion

    public override string ToString()
    {
      return Name;
    }

    public static bool Execute(string xml, IDocumentSettings docSettings, IMaterialPropertiesProxy proxy)
    {
      // Any exception, whether from parsing or from running the command, is traced with the
      // current journal replay step number and turned into false.
      try
      {
        MaterialSelectionChange[] changes = XmlNoNamespaceWriter.FromXmlString<MaterialSelectionChange[]>(xml);
        Execute(changes, docSettings, proxy);
        return true;
      }
      catch (Exception e)
      {
        Trace.WriteLine("Failed to parse material drop down command at line: " + JournalManager.Instance.JournalReplayingStepNumber + "\n" + e.Message);
      }
      return false;
    }

    #region IJournalCommand Members

    public string Signature
    {
      get
      {
        if (applyChangesList == null)
          return string.Empty;
        // Serializes the batch into the same XML that the string overload of Execute parses back.
        return XmlNoNamespaceWriter.ToXmlString(applyChangesList);
      }
    }
    public bool IsJournaledBeforeExecuted
    {
      get
      {
        return true;
      }

    }

    #endregion
  }

  /// <summary>
  /// Specifies different ways an object should be managed in an change operations 
  /// </summary>
  public enum MaterialOperation
  {
    /// <summary> New </summary>
    New,
    /// <summary> Rename </summary>
    Rename,
    /// <summary> Delete </summary>
    Delete,
    /// <summary> Copy </summary>
    Copy,
    /// <summary> Apply </summary>
    Apply
  }

  /// <summary> A serializable object for storing change information. </summary>
  [Serializable]
  public class MaterialSelectionChange
  {
    /// <summary>
    /// oldName backs Name, the material acted on. newName backs NewName, which only Rename and Copy
    /// read.
    /// </summary>
    private string oldName;
    private string newName;
    private bool isLibrary;
    private MaterialOperation operation;

    /// <summary>
    /// Default constructor is needed by XML serialization
    /// </summary>
    private MaterialSelectionChange()
    {
    }

    /// <summary>
    /// Creates a member with all the required and optional properties passed as input.
    /// </summary>
    public MaterialSelectionChange(MaterialOperation operation, string oldName, string newName)
    {
      // A change built this way is never a library change.
      this.oldName = oldName;
      this.newName = newName;
      this.operation = operation;
      this.isLibrary = false;
    }

    /// <summary>
    /// Creates a member with all the required and optional properties passed as input.
    /// </summary>
    public MaterialSelectionChange(MaterialOperation operation, string name, bool isLibrary)
    {
      // This form leaves NewName null, which suits New, Delete and Apply, since they need only one
      // name.
      this.oldName = name;
      this.newName = null;
      this.operation = operation;
      this.isLibrary = isLibrary;
    }

    /// <summary>
    ///  The operation
    /// </summary>
    public MaterialOperation Operation
    {
      get { return operation; }
      set { operation = value; }
    }

    /// <summary>
    ///  The material name.
    /// </summary>
    public string Name
    {
      get { return oldName; }
      set { oldName = value; }
    }

    /// <summary>
    ///  The new material name.
    /// </summary>
    public string NewName
    {
      get { return newName; }
      set { newName = value; }
    }

    /// <summary>
    /// Whether the material is in library or not
    /// </summary>
    public bool IsLibrary
    {
      get { return isLibrary; }
      set { isLibrary = value; }
    }
  }
}
