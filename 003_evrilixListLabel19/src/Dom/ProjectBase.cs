using System;
using System.IO;

namespace evrilix.ListLabel19.Dom
{
    /// <summary>
    /// Root of the description language of a project. Opens, saves and closes a project file through the
    /// List &amp; Label component and gives access to its objects, regions, layers, variables and parameters.
    /// </summary>
    public abstract class ProjectBase : DomItem, IDisposable
    {
        private LlProject projectType;
        private string projectFileName;
        // Set only while a project opened by this instance is open. A project taken over with
        // GetFromParent belongs to the caller and is not closed here.
        private bool isOpen;

        private CollectionObjectBases objectCollection;
        private CollectionRegions regionCollection;
        private CollectionLayers layerCollection;
        private CollectionUserVariables userVariableCollection;
        private CollectionSumVariables sumVariableCollection;
        private CollectionProjectParameters projectParameterCollection;
        private CollectionReportParameters reportParameterCollection;
        private CollectionTemplates templateCollection;
        private CollectionRulerGuides rulerGuideCollection;

        /// <summary>
        /// Initializes a new instance bound to the given component. No project is attached until Open or
        /// GetFromParent is called.
        /// </summary>
        /// <param name="parent">The List &amp; Label component this instance is bound to.</param>
        /// <param name="projectType">The type of the project.</param>
        protected ProjectBase(ListLabel parent, LlProject projectType)
            : base(parent, IntPtr.Zero)
        {
            this.projectType = projectType;
        }

        /// <summary>
        /// Opens a project file and attaches this instance to it.
        /// </summary>
        /// <param name="fileName">Name of the project file.</param>
        /// <param name="fileMode">Whether an existing file is opened or a new one is created.</param>
        /// <param name="accessMode">Whether the project may be changed.</param>
        public void Open(string fileName, LlDomFileMode fileMode, LlDomAccessMode accessMode)
        {
            Open(fileName, fileMode, accessMode, (LlDomSettings)0);
        }

        /// <summary>
        /// Opens a project file and attaches this instance to it.
        /// </summary>
        /// <param name="fileName">Name of the project file.</param>
        /// <param name="fileMode">Whether an existing file is opened or a new one is created.</param>
        /// <param name="accessMode">Whether the project may be changed.</param>
        /// <param name="settings">Additional settings for opening.</param>
        public void Open(string fileName, LlDomFileMode fileMode, LlDomAccessMode accessMode, LlDomSettings settings)
        {
            // A project still open from an earlier call is closed first; the core holds one project at a time.
            Close();
            ParentComponent.Core.LlProjectOpen(projectType, fileName, (int)fileMode | (int)accessMode | (int)settings);
            projectFileName = fileName;
            isOpen = true;
            GetFromParent();
        }

        /// <summary>
        /// Opens a project from a stream and attaches this instance to it. Save writes to the stream's temporary
        /// file; Close copies the project back into the stream.
        /// </summary>
        /// <param name="projectStream">The stream containing the project.</param>
        /// <param name="fileMode">Whether an existing project is opened or a new one is created.</param>
        /// <param name="accessMode">Whether the project may be changed.</param>
        public void Open(Stream projectStream, LlDomFileMode fileMode, LlDomAccessMode accessMode)
        {
            Close();
            ParentComponent.Core.LlProjectOpen(projectType, projectStream, (int)fileMode | (int)accessMode);
            // The core saves a stream-opened project only under its own temporary name, which a null name selects.
            projectFileName = null;
            isOpen = true;
            GetFromParent();
        }

        /// <summary>
        /// Attaches this instance to the project currently opened by the parent component.
        /// </summary>
        public void GetFromParent()
        {
            domHandle = ParentComponent.Core.LlDomGetProject();
            ResetCollections();
        }

        /// <summary>
        /// Saves the project under the name it was opened with.
        /// </summary>
        public void Save()
        {
            Save(projectFileName);
        }

        /// <summary>
        /// Saves the project under the given name.
        /// </summary>
        /// <param name="fileName">Name of the project file.</param>
        public void Save(string fileName)
        {
            ParentComponent.Core.LlProjectSave(fileName);
        }

        /// <summary>
        /// Closes the project opened by this instance. Unsaved changes are lost.
        /// </summary>
        public void Close()
        {
            if (isOpen)
            {
                isOpen = false;
                ParentComponent.Core.LlProjectClose();
            }
            domHandle = IntPtr.Zero;
            ResetCollections();
        }

        /// <summary>
        /// Closes the project if this instance opened it.
        /// </summary>
        public void Dispose()
        {
            Close();
        }

        private void ResetCollections()
        {
            // The collections wrap sub-objects of the former handle, so they are built again on next access.
            objectCollection = null;
            regionCollection = null;
            layerCollection = null;
            userVariableCollection = null;
            sumVariableCollection = null;
            projectParameterCollection = null;
            reportParameterCollection = null;
            templateCollection = null;
            rulerGuideCollection = null;
        }

        /// <summary>
        /// The objects of the project.
        /// </summary>
        public CollectionObjectBases Objects
        {
            get
            {
                if (objectCollection == null)
                {
                    objectCollection = new CollectionObjectBases(GetObject("Objects"));
                    objectCollection.InitializeList();
                }
                return objectCollection;
            }
        }

        /// <summary>
        /// The regions of the project, e.g. with their printer and paper settings.
        /// </summary>
        public CollectionRegions Regions
        {
            get
            {
                if (regionCollection == null)
                {
                    regionCollection = new CollectionRegions(GetObject("Regions"));
                    regionCollection.InitializeList();
                }
                return regionCollection;
            }
        }

        /// <summary>
        /// The layers of the project.
        /// </summary>
        public CollectionLayers Layers
        {
            get
            {
                if (layerCollection == null)
                {
                    layerCollection = new CollectionLayers(GetObject("Layers"));
                    layerCollection.InitializeList();
                }
                return layerCollection;
            }
        }

        /// <summary>
        /// The user variables of the project.
        /// </summary>
        public CollectionUserVariables UserVariables
        {
            get
            {
                if (userVariableCollection == null)
                {
                    userVariableCollection = new CollectionUserVariables(GetObject("UserVariables"));
                    userVariableCollection.InitializeList();
                }
                return userVariableCollection;
            }
        }

        /// <summary>
        /// The sum variables of the project.
        /// </summary>
        public CollectionSumVariables SumVariables
        {
            get
            {
                if (sumVariableCollection == null)
                {
                    sumVariableCollection = new CollectionSumVariables(GetObject("SumVariables"));
                    sumVariableCollection.InitializeList();
                }
                return sumVariableCollection;
            }
        }

        /// <summary>
        /// The project parameters.
        /// </summary>
        public CollectionProjectParameters ProjectParameters
        {
            get
            {
                if (projectParameterCollection == null)
                {
                    projectParameterCollection = new CollectionProjectParameters(GetObject("ProjectParameters"));
                    projectParameterCollection.InitializeList();
                }
                return projectParameterCollection;
            }
        }

        /// <summary>
        /// The report parameters.
        /// </summary>
        public CollectionReportParameters ReportParameters
        {
            get
            {
                if (reportParameterCollection == null)
                {
                    reportParameterCollection = new CollectionReportParameters(GetObject("ReportParameters"));
                    reportParameterCollection.InitializeList();
                }
                return reportParameterCollection;
            }
        }

        /// <summary>
        /// The project templates.
        /// </summary>
        public CollectionTemplates ProjectTemplates
        {
            get
            {
                if (templateCollection == null)
                {
                    templateCollection = new CollectionTemplates(GetObject("ProjectTemplates"));
                    templateCollection.InitializeList();
                }
                return templateCollection;
            }
        }

        /// <summary>
        /// The ruler guides of the project.
        /// </summary>
        public CollectionRulerGuides RulerGuides
        {
            get
            {
                if (rulerGuideCollection == null)
                {
                    rulerGuideCollection = new CollectionRulerGuides(GetObject("RulerGuides"));
                    rulerGuideCollection.InitializeList();
                }
                return rulerGuideCollection;
            }
        }
    }

    /// <summary>
    /// Root of the description language of a list project.
    /// </summary>
    public class ProjectList : ProjectBase
    {
        /// <summary>
        /// Initializes a new instance bound to the given component.
        /// </summary>
        /// <param name="parent">The List &amp; Label component this instance is bound to.</param>
        public ProjectList(ListLabel parent)
            : base(parent, LlProject.List)
        {
        }
    }

    /// <summary>
    /// Root of the description language of a label project.
    /// </summary>
    public class ProjectLabel : ProjectBase
    {
        /// <summary>
        /// Initializes a new instance bound to the given component.
        /// </summary>
        /// <param name="parent">The List &amp; Label component this instance is bound to.</param>
        public ProjectLabel(ListLabel parent)
            : base(parent, LlProject.Label)
        {
        }
    }

    /// <summary>
    /// Root of the description language of a card project.
    /// </summary>
    public class ProjectCard : ProjectBase
    {
        /// <summary>
        /// Initializes a new instance bound to the given component.
        /// </summary>
        /// <param name="parent">The List &amp; Label component this instance is bound to.</param>
        public ProjectCard(ListLabel parent)
            : base(parent, LlProject.Card)
        {
        }
    }
}
