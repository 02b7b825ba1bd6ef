namespace Onlooker.My
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "8.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
    class MyApplication : Microsoft.VisualBasic.ApplicationServices.ApplicationBase
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public MyApplication()
        {
        }
    }
}
