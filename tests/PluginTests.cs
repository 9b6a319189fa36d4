/*
 * Loads the plugin once through the stub loader and checks what it hands the singleton managers.
 * The first test compares the piece prefab names with the names in the assembly's only embedded
 * resource, read in the stub bundle's one-name-a-line format. The second checks that Beeswax
 * arrives as the only item, with one workbench recipe that needs honey.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using BepInEx;
using BepInEx.Bootstrap;
using Jotunn.Managers;
using Xunit;

public class PluginTests
{
    // Started once, through the loader, as the game starts it: the managers keep what it registers.
    private static readonly Assembly pluginAssembly = Assembly.Load("CandlesLanternsANDBeeswax");
    /// <summary>
    /// Kept static so that the plugin registers once; the managers only append, so a second load
    /// would list every piece twice.
    /// </summary>
    private static readonly BaseUnityPlugin plugin = Chainloader.LoadPlugin(pluginAssembly);

    [Fact]
    public void LoaderStartsPluginAndAll35PiecesReachTheHammerTable()
    {
        Assert.NotNull(plugin);
        var info = plugin.GetType().GetCustomAttribute<BepInPlugin>();
        Assert.Equal("Draronex.Candles_lanterns_Beeswax.JVL", info.GUID);

        string[] bundleNames;
        using (var reader = new StreamReader(pluginAssembly.GetManifestResourceStream(pluginAssembly.GetManifestResourceNames().Single())))
        {
            bundleNames = reader.ReadToEnd().Split('\n', System.StringSplitOptions.RemoveEmptyEntries);
        }
        var pieces = PieceManager.Instance.Pieces;
        // Beeswax is left out because the plugin registers it as an item, not a piece. Sorting
        // both sides makes the order of registration irrelevant.
        Assert.Equal(bundleNames.Where(n => n != "Beeswax").OrderBy(n => n), pieces.Select(p => p.PiecePrefab.name).OrderBy(n => n));
        Assert.Equal(35, pieces.Count);
        Assert.All(pieces, p => Assert.True(p.PieceTable == "Hammer" && p.FixReference));
    }

    [Fact]
    public void BeeswaxItemAndItsWorkbenchRecipeReachTheGame()
    {
        Assert.Equal("Beeswax", Assert.Single(ItemManager.Instance.Items).ItemPrefab.name);
        var recipe = Assert.Single(ItemManager.Instance.Recipes).Config;
        Assert.Equal(("Beeswax", 1, true, "piece_workbench", "piece_workbench"),
            (recipe.Item, recipe.Amount, recipe.Enabled, recipe.CraftingStation, recipe.RepairStation));
        var honey = Assert.Single(recipe.Requirements);
        Assert.Equal(("Honey", 1, 1, true), (honey.Item, honey.Amount, honey.AmountPerLevel, honey.Recover));
    }
}
