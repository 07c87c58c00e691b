/*
 * Holds the main window's state. That state is which tool panel shows, toggled by a command, and
 * the list of placed shapes. The list is read from and written to an XML file in the app's
 * current-model folder. Setting ToolPanel notifies bindings; setting CurrentModel does not.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Practices.Prism.Commands;

namespace kShapes.ViewModels
{
    public class MainWindowViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Starts on the basic shape toolbox.
        /// </summary>
        private Common.ToolPanel _toolPanel = Common.ToolPanel.BasicShapeToolbox;

        public MainWindowViewModel()
        {
            SwitchToolPanelCommand = new DelegateCommand(SwitchToolPanel);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #region Tool panel

        public Common.ToolPanel ToolPanel
        {
            get { return _toolPanel; }
            set
            {
                _toolPanel = value;
                // Raised even when the new value equals the old one.
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("ToolPanel"));
            }
        }

        // Switches between the basic shape toolbox and My shapes.
        public DelegateCommand SwitchToolPanelCommand { get; private set; }

        private void SwitchToolPanel()
        {
            // BasicShapeToolbox switches to MyShapeToolbox; any other value switches back to
            // BasicShapeToolbox.
            ToolPanel = ToolPanel == Common.ToolPanel.BasicShapeToolbox
                ? Common.ToolPanel.MyShapeToolbox
                : Common.ToolPanel.BasicShapeToolbox;
        }

        #endregion

        #region Current model

        public List<ShapeViewModelBase> CurrentModel { get; set; }

        private static string CurrentModelPath
        {
            get { return Path.Combine(Common.GetAppFolderPath(Common.AppFolderType.CurrentModel), Common.CurrentSessionModelName); }
        }

        public void LoadCurrentModel()
        {
            var path = CurrentModelPath;
            // With no saved file, CurrentModel keeps its value, which is null if never set.
            if (!File.Exists(path))
                return;

            using (var stream = File.OpenRead(path))
            {
                CurrentModel = (List<ShapeViewModelBase>)new XmlSerializer(typeof(List<ShapeViewModelBase>)).Deserialize(stream);
            }
        }

        public void PersistCurrentModel()
        {
            // File.Create replaces any file left by an earlier session.
            using (var stream = File.Create(CurrentModelPath))
            {
                // Serializing a subclass that no XmlInclude on ShapeViewModelBase names throws.
                new XmlSerializer(typeof(List<ShapeViewModelBase>)).Serialize(stream, CurrentModel);
            }
        }

        #endregion
    }
}
