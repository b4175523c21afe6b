/*
 * Tests ProjectFilesReaderWriter against real files in a fresh temporary folder: appending to and
 * rewriting the project list, spotting a list that lacks MaxSize lines, and reading the last
 * project used from the settings file. Each test instance gets its own folder through a new GUID,
 * so tests never share files. Dispose resets every file's attributes to Normal before deleting the
 * folder, so a read-only file cannot make Directory.Delete throw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MP3ListagoWPF.Classes;
using Xunit;

namespace MP3Listago.Tests
{
    /// <summary>
    /// The project list (MP3LisTaGo.projects) and the last project used (MP3LisTaGo.settings).
    /// </summary>
    public class ProjectFilesReaderWriterTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "ProjectFilesTests" + Guid.NewGuid().ToString("N"));
        private readonly DataModel _dataModel = new DataModel();
        private readonly ProjectFilesReaderWriter _readerWriter;

        public ProjectFilesReaderWriterTests()
        {
            Directory.CreateDirectory(_folder);
            _dataModel.ProjectFile = Path.Combine(_folder, "MP3LisTaGo.projects");
            _dataModel.SettingsFile = Path.Combine(_folder, "MP3LisTaGo.settings");
            _readerWriter = new ProjectFilesReaderWriter(null, _dataModel);
        }

        public void Dispose()
        {
            foreach (string file in Directory.GetFiles(_folder))
            {
                File.SetAttributes(file, FileAttributes.Normal);
            }
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Five lines per project: a bracketed name header, then four key=value settings with
        /// MaxSize last.
        /// </summary>
        private static List<string> ProjectLines(string name)
        {
            return new List<string> { "[" + name + "]", @"RootFolder=C:\Projects\" + name, @"SourceFolder=C:\Music", "MediaType=CD", "MaxSize=700" };
        }

        [Fact]
        public void CreatedProjectsAreAppendedAndAnEditRewritesTheFile()
        {
            // Passing true appends, so two projects give 10 lines, and the second header sits at
            // index 5.
            _readerWriter.WriteNewLinesToProjectFile(ProjectLines("Party"), true);
            _readerWriter.WriteNewLinesToProjectFile(ProjectLines("Road Trip"), true);

            string[] lines = File.ReadAllLines(_dataModel.ProjectFile);
            Assert.Equal(10, lines.Length);
            Assert.Equal("[Party]", lines[0]);
            Assert.Equal("[Road Trip]", lines[5]);
            // Every project just written carries a MaxSize line, so no upgrade is reported.
            Assert.False(_readerWriter.ProjectFileNeedsUpgrading());

            // Passing false replaces the whole file with the given lines, leaving only this
            // project.
            _readerWriter.WriteNewLinesToProjectFile(ProjectLines("Summer"), false);

            Assert.Equal(ProjectLines("Summer"), File.ReadAllLines(_dataModel.ProjectFile));
        }

        [Fact]
        public void ProjectFileWithoutMaxSizeNeedsUpgrading()
        {
            // The same project layout without its MaxSize line.
            File.WriteAllLines(_dataModel.ProjectFile, new[] { "[Party]", @"RootFolder=C:\Projects\Party", @"SourceFolder=C:\Music", "MediaType=CD" });

            Assert.True(_readerWriter.ProjectFileNeedsUpgrading());
        }

        [Fact]
        public void LastProjectUsedIsReadFromTheSettingsFile()
        {
            // With no settings file written yet, the last project used reads back as an empty
            // string.
            Assert.Equal(string.Empty, _readerWriter.ReadGlobalSettingsFile());

            File.WriteAllText(_dataModel.SettingsFile, "LastProjectUsed=Road Trip\r\n");

            Assert.Equal("Road Trip", _readerWriter.ReadGlobalSettingsFile());

            // Only the first '=' splits key from value, so a project name holding '=' comes back
            // whole.
            File.WriteAllText(_dataModel.SettingsFile, "LastProjectUsed=Rock=Roll\r\n");

            Assert.Equal("Rock=Roll", _readerWriter.ReadGlobalSettingsFile());
        }
    }
}
