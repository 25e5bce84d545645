/*
 * Exercises the container catalog and container parameters. The catalog keys entries by path plus
 * a configuration name normalized to its last segment. ContainerParams derives the folder, the
 * config name and file, and log defaults from a folder and a configuration name. The containers
 * root path is read from the "evocontainersroot" environment variable and falls back to a folder
 * under common application data. The catalog tests also cover a DTO without a list, where every
 * operation reports failure or reads as empty.
 */
using System;
using System.IO;
using Evolution.Platform;
using Evolution.Platform.Matrix;
using Xunit;

namespace Evolution.Tests.Types
{
    public class ContainerTests
    {
        [Fact]
        public void Catalog_adds_once_matches_and_removes_by_normalized_config_name()
        {
            var catalog = new ContainerCatalog(new ContainerCatalogDTO());

            // "conf/agents.json" is stored as "agents.json", so the next Add, whose normalized
            // name and path are the same, returns true but adds no second entry; the count of 2
            // below proves it.
            Assert.True(catalog.Add(new ContainerItem { Path = "/srv/c1", Configuration_name = "conf/agents.json" }));
            Assert.True(catalog.Add(new ContainerItem { Path = "/srv/c1", Configuration_name = "agents" }));
            Assert.True(catalog.Add(new ContainerItem { Path = "/srv/c2", Configuration_name = "agents" }));

            var list = catalog.ToList();
            Assert.Equal(2, list.Count);
            Assert.Equal("agents.json", list[0].Configuration_name);
            // IsEqual accepts the configuration name with or without ".json", but the path must
            // match too: "/srv/c2" with the same name is not equal.
            Assert.True(list[0].IsEqual("/srv/c1", "agents"));
            Assert.True(list[0].IsEqual("/srv/c1", "agents.json"));
            Assert.False(list[0].IsEqual("/srv/c2", "agents"));

            // Removal matches through the same normalization, so "agents" removes the entry stored
            // as "agents.json".
            Assert.True(catalog.Remove(new ContainerItem { Path = "/srv/c1", Configuration_name = "agents" }));
            var left = Assert.Single(catalog.ToList());
            Assert.Equal("/srv/c2", left.Path);
        }

        [Fact]
        public void Catalog_without_a_list_reads_empty_and_refuses_removal()
        {
            // With Containers null, ToList returns an empty list and Remove returns false.
            var catalog = new ContainerCatalog(new ContainerCatalogDTO { Containers = null });

            Assert.Empty(catalog.ToList());
            Assert.False(catalog.Remove(new ContainerItem { Path = "/srv/c1", Configuration_name = "agents" }));
            // This item has no Configuration_name and the catalog has no list, so this assertion
            // alone does not show which of the two makes Add return false.
            Assert.False(catalog.Add(new ContainerItem { Path = "/srv/c1" }));
        }

        [Fact]
        public void ContainerParams_derives_folder_and_config_file_and_log_defaults()
        {
            var folder = Path.Combine(Path.GetTempPath(), "evo-app");

            // The trailing separator is dropped: ContainerFolderName is still "evo-app", and
            // ContainerFolderFullPath equals the folder without it. The three nulls give the log
            // defaults 1, 10485760 (10 × 1024 × 1024) and 10.
            var p = new ContainerParams(folder + Path.DirectorySeparatorChar, "conf/agents.json", null, null, null);

            Assert.Equal("evo-app", p.ContainerFolderName);
            Assert.Equal(folder, p.ContainerFolderFullPath);
            Assert.Equal("agents", p.ConfigName);
            Assert.Equal("agents.json", p.ConfigNameWithExtension);
            Assert.Equal(Path.Combine(folder, "agents.json"), p.ConfigFullFileName);
            Assert.Equal((1, 10485760, 10), (p.LogTraceLevel, p.LogBytes, p.LogMaxFiles));
            Assert.False(p.NewProcessJobRequired);

            // The six-argument overload passes true as NewProcessJobRequired, and its log values
            // replace the defaults.
            var job = new ContainerParams(folder, "agents", true, 3, 1024, 2);
            Assert.True(job.NewProcessJobRequired);
            Assert.Equal((3, 1024, 2), (job.LogTraceLevel, job.LogBytes, job.LogMaxFiles));
        }

        [Theory]
        [InlineData("agents.json", "agents")]
        [InlineData("a/b/agents.json", "agents")]
        [InlineData("a\\b\\agents", "agents")]
        public void NormalizedConfigurationFilename_keeps_last_segment_without_json(string input, string expected)
        {
            // Both '/' and '\\' split segments, and a trailing ".json" is removed, so all three
            // inputs end as "agents".
            Assert.Equal(expected, ContainerParams.NormalizedConfigurationFilename(input));
        }

        [Theory]
        [InlineData(null)]
        [InlineData("")]
        public void NormalizedConfigurationFilename_rejects_missing_name(string input)
        {
            // Null and empty names both throw ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => ContainerParams.NormalizedConfigurationFilename(input));
        }

        [Fact]
        public void ContainersRoot_comes_from_evocontainersroot_only_when_the_folder_exists()
        {
            // The variable is process-wide, so its old value is saved here and put back in the
            // finally block; other tests running at the same time could see the temporary value.
            var saved = Environment.GetEnvironmentVariable("evocontainersroot");
            var root = Directory.CreateTempSubdirectory("evo-root").FullName;
            try
            {
                Environment.SetEnvironmentVariable("evocontainersroot", root);
                Assert.Equal(root, ContainerParams.GetContainersRootPathOrDefault());

                // Pointing the variable at a folder that does not exist makes the method ignore it
                // and fall back to the default root.
                Environment.SetEnvironmentVariable("evocontainersroot", Path.Combine(root, "missing"));
                var common = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                // The expected default is CommonApplicationData joined with "Evolution" and
                // "Containers", using "C:\\ProgramData" when the platform reports no such folder.
                Assert.Equal(Path.Combine(string.IsNullOrEmpty(common) ? "C:\\ProgramData" : common, "Evolution", "Containers"),
                    ContainerParams.GetContainersRootPathOrDefault());
            }
            finally
            {
                Environment.SetEnvironmentVariable("evocontainersroot", saved);
                // Directory.Delete without recursion needs an empty folder; "missing" was never
                // created, so the temporary root is still empty.
                Directory.Delete(root);
            }
        }
    }
}
