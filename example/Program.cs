// Plays the game's part: the loader starts the plugin, then this prints what the game would now be handed.
using System;
using System.Linq;
using System.Reflection;
using BepInEx.Bootstrap;
using Jotunn.Managers;

Chainloader.LoadPlugin(Assembly.Load("CandlesLanternsANDBeeswax"));

foreach (var piece in PieceManager.Instance.Pieces)
{
    Console.WriteLine($"Piece {piece.PiecePrefab.name} in {piece.PieceTable}");
}
foreach (var item in ItemManager.Instance.Items)
{
    Console.WriteLine($"Item {item.ItemPrefab.name}");
}
foreach (var recipe in ItemManager.Instance.Recipes)
{
    var config = recipe.Config;
    var requirements = string.Join(", ", config.Requirements.Select(r => $"{r.Amount} {r.Item}"));
    Console.WriteLine($"Recipe: {config.Amount} {config.Item} at {config.CraftingStation} from {requirements}");
}
