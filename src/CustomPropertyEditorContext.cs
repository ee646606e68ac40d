/*
 * Gives a custom property's editor the current string value, which the editor may change, and a
 * way to close the Windows Forms drop-down.
 */
using System.Windows.Forms.Design;

namespace OblaLio
{
    class CustomPropertyEditorContext : ICustomPropertyEditorContext
    {
        private readonly IWindowsFormsEditorService editorService;

        public CustomPropertyEditorContext(IWindowsFormsEditorService editorService, string value)
        {
            this.editorService = editorService;
            Value = value;
        }

        public string Value { get; set; }

        public void CloseEditor()
        {
            editorService.CloseDropDown();
        }
    }
}
