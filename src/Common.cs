/*
 * Holds the shared names, sizes and enums for the app, plus one helper that builds a model folder
 * path under the user's documents folder. The helper also creates that folder if it does not
 * exist, so callers can write into the path it returns right away.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using System.IO;

namespace kShapes
{
    public static class Common
    {
        #region AppFolderType enum

        public enum AppFolderType
        {
            SampleModels,
            MyModels,
            CurrentModel,
            FriendModels
        }

        /// <summary>
        /// Each path is the Personal special folder, a backslash, then the matching AppFolders
        /// constant. For example, CurrentModel gives "&lt;documents&gt;\MyModels\CurrentModel". Any
        /// value without its own case, SampleModels included, falls to default and gets the
        /// MyModels folder.
        /// </summary>
        public static string GetAppFolderPath (AppFolderType folderType)
        {
            string myDocuments = Environment.GetFolderPath (Environment.SpecialFolder.Personal);
            string folderPath = null;

            switch (folderType) {
                case AppFolderType.MyModels:
                default:
                    folderPath = string.Format ("{0}\\{1}", myDocuments, AppFolders.MyModels);
                    break;
                case AppFolderType.CurrentModel:
                    folderPath = string.Format ("{0}\\{1}", myDocuments, AppFolders.CurrentModel);
                    break;
                case AppFolderType.FriendModels:
                    folderPath = string.Format ("{0}\\{1}", myDocuments, AppFolders.FriendModels);
                    break;
            }

            // CreateDirectory also creates any missing parent folders, so the nested CurrentModel
            // path works even when MyModels does not exist yet.
            if (! Directory.Exists (folderPath))
                Directory.CreateDirectory (folderPath);

            return folderPath;
        }

        #endregion

        #region Constants

        public const string CurrentSessionModelName = "SessionModel.xml";

        private struct AppFolders
        {
            public const string SampleModels = "SampleModels";
            public const string MyModels = "MyModels";
            /// <summary>
            /// This value holds a backslash, so the CurrentModel folder sits inside the MyModels
            /// folder.
            /// </summary>
            public const string CurrentModel = @"MyModels\CurrentModel";
            public const string FriendModels = "FriendModels";
        }

        public enum ObjectType
        {
            None,
            Shape,
            Model
        }

        public struct WindowNames
        {
            public const string Main = "_kShapes_MainWindow_";
        }

        public struct ShapeDefaults
        {
            public const double Width = 80;
            public const double Height = 80;
            public const double TriangleHeight = 69.28;
            public const string ModelShapeNamePrefix = "Model";
        }

        #endregion

        #region enums

        public enum ToolPanel
        {
            BasicShapeToolbox,
            MyModelShareBox,
            MyShapeToolbox
        }

        #endregion
    }
}
