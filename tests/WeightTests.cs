/*
 * Checks that Weight in FromFile mode takes its reading through a scale program, and returns
 * RETURN_ERROR when none is set.
 */
using System;
using System.IO;
using Xunit;

namespace Shops.Tests
{
    public class WeightTests
    {
        private static string Script
        {
            // Goes four directories up from the test output folder to reach the stub script.
            get { return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/weight.sh")); }
        }

        [Fact]
        public void TheWeightIsReadFromTheFileTheScaleProgramWrites()
        {
            string stFile = Path.Combine(Path.GetTempPath(), "shops-weight.txt");
            File.WriteAllText(stFile, "9.9");
            Weight.Weight w = new Weight.Weight(Weight.Weight.WeightTypes.FromFile, stFile);
            w.ExeFileName = Script;

            // The file was seeded with 9.9, so expecting 1250 proves the reading comes from
            // running the stub, not from the stale file.
            Assert.Equal(1250, w.getMishkal());
        }

        [Fact]
        public void NoScaleProgramGivesMinusOne()
        {
            // ExeFileName stays unset here.
            Weight.Weight w = new Weight.Weight(Weight.Weight.WeightTypes.FromFile, Path.GetTempFileName());

            Assert.Equal(Weight.Weight.RETURN_ERROR, w.getMishkal());
        }
    }
}
