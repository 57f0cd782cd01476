namespace PrileVia.FileProcessor.Settings {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class WorkflowDesignerConfiguration {
        
        private string workflowOutputDirectoryField;
        
        private string assemblyOutputDirectoryField;
        
        private string[] librariesField;
        
        private string[] referencedAssembliesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string WorkflowOutputDirectory {
            get {
                return this.workflowOutputDirectoryField;
            }
            set {
                this.workflowOutputDirectoryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AssemblyOutputDirectory {
            get {
                return this.assemblyOutputDirectoryField;
            }
            set {
                this.assemblyOutputDirectoryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Library", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] Libraries {
            get {
                return this.librariesField;
            }
            set {
                this.librariesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Assembly", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] ReferencedAssemblies {
            get {
                return this.referencedAssembliesField;
            }
            set {
                this.referencedAssembliesField = value;
            }
        }
    }
}
