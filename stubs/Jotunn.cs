// Stand-in for Jotunn, the Valheim modding library: only the members that the plugin, the example and
// the tests call. The managers keep what they are handed, in the order added, where the real ones
// hand it to the running game.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Jotunn
{
    public class Main
    {
        public const string ModGuid = "com.jotunn.jotunn";
    }

    internal static class Logger
    {
        public static void LogWarning(string message)
        {
            Console.WriteLine($"[Warning:   Jotunn] {message}");
        }
    }
}

namespace Jotunn.Configs
{
    public class RequirementConfig
    {
        public string Item { get; set; }
        public int Amount { get; set; }
        public int AmountPerLevel { get; set; }
        public bool Recover { get; set; }
    }

    public class RecipeConfig
    {
        // The recipe's own unique name.
        public string Name { get; set; }
        // The name of the item prefab that the recipe makes.
        public string Item { get; set; }
        public int Amount { get; set; }
        public bool Enabled { get; set; }
        public string CraftingStation { get; set; }
        public string RepairStation { get; set; }
        public RequirementConfig[] Requirements { get; set; }
    }
}

namespace Jotunn.Entities
{
    public class CustomPiece
    {
        public CustomPiece(GameObject piecePrefab, string pieceTable, bool fixReference)
        {
            PiecePrefab = piecePrefab;
            PieceTable = pieceTable;
            FixReference = fixReference;
        }

        public GameObject PiecePrefab { get; }
        public string PieceTable { get; }
        public bool FixReference { get; }
    }

    public class CustomItem
    {
        public CustomItem(GameObject itemPrefab, bool fixReference)
        {
            // The fixReference argument is dropped in this stub, unlike Jotunn, whose CustomItem
            // keeps it in its FixReference property.
            ItemPrefab = itemPrefab;
        }

        public GameObject ItemPrefab { get; }
    }

    public class CustomRecipe
    {
        public CustomRecipe(Configs.RecipeConfig recipeConfig)
        {
            Config = recipeConfig;
        }

        public Configs.RecipeConfig Config { get; }
    }
}

namespace Jotunn.Utils
{
    public static class AssetUtils
    {
        public static AssetBundle LoadAssetBundleFromResources(string bundleName, Assembly resourceAssembly)
        {
            var resourceName = resourceAssembly.GetManifestResourceNames().SingleOrDefault(n => n.EndsWith(bundleName));
            if (resourceName == null)
            {
                Logger.LogWarning($"AssetBundle {bundleName} not found in assembly manifest");
                return null;
            }
            return AssetBundle.LoadFromStream(resourceAssembly.GetManifestResourceStream(resourceName));
        }
    }
}

namespace Jotunn.Managers
{
    using Jotunn.Entities;

    public class PieceManager
    {
        public static PieceManager Instance { get; } = new PieceManager();

        private readonly List<CustomPiece> pieces = new List<CustomPiece>();

        public IReadOnlyList<CustomPiece> Pieces => pieces;

        public bool AddPiece(CustomPiece customPiece)
        {
            if (customPiece.PiecePrefab == null)
            {
                Logger.LogWarning($"Piece for table {customPiece.PieceTable} has no prefab, it is not added");
                return false;
            }
            pieces.Add(customPiece);
            return true;
        }
    }

    public class ItemManager
    {
        public static ItemManager Instance { get; } = new ItemManager();

        private readonly List<CustomItem> items = new List<CustomItem>();
        private readonly List<CustomRecipe> recipes = new List<CustomRecipe>();

        public IReadOnlyList<CustomItem> Items => items;
        public IReadOnlyList<CustomRecipe> Recipes => recipes;

        public bool AddItem(CustomItem customItem)
        {
            if (customItem.ItemPrefab == null)
            {
                Logger.LogWarning("Item has no prefab, it is not added");
                return false;
            }
            items.Add(customItem);
            return true;
        }

        public bool AddRecipe(CustomRecipe customRecipe)
        {
            if (string.IsNullOrEmpty(customRecipe.Config.Item))
            {
                Logger.LogWarning("No item set in recipe config");
                return false;
            }
            recipes.Add(customRecipe);
            return true;
        }
    }
}
