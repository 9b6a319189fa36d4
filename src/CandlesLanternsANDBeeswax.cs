/*
 * Registers a set of lighting decorations and a beeswax crafting item with the game through the
 * Jotunn library when BepInEx starts the plugin. Awake drives three steps in a fixed order. First
 * it loads one embedded asset bundle and copies prefabs out of it by name into the GameObject
 * fields. Then it registers the beeswax item with a recipe that turns honey into beeswax at the
 * workbench. Last, it adds each lighting prefab as a buildable hammer piece. The fields are the
 * only shared state: LoadAssets writes them and the two registration methods read them, so
 * LoadAssets must run first.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using BepInEx;
using UnityEngine;

using Jotunn.Utils;
using Jotunn.Entities;
using Jotunn.Managers;
using Jotunn.Configs;
using BepInEx.Configuration;


namespace SolreNor
{
    /// <summary>
    /// BepInEx identifies the plugin by PluginGUID, so changing that constant makes it look like a
    /// different plugin. The dependency on Jotunn.Main.ModGuid makes BepInEx load Jotunn first, so
    /// PieceManager and ItemManager exist by the time Awake runs. DebuggerDisplay with nq shows the
    /// result of GetDebuggerDisplay in the debugger without surrounding quotes.
    /// </summary>
    [BepInPlugin(PluginGUID, PluginName, PluginVersion)]
    [BepInDependency(Jotunn.Main.ModGuid)]
    [DebuggerDisplay("{GetDebuggerDisplay(),nq}")]


    internal class CandlesLanternsANDBeeswax : BaseUnityPlugin
    {
        public const string PluginGUID = "Draronex.Candles_lanterns_Beeswax.JVL";
        public const string PluginName = "Candles__Lanterns_and_Beeswax";
        public const string PluginVersion = "2.0.0";

        /// <summary>
        /// Kept in a field after LoadAssets. Nothing in this class unloads it, so the bundle stays
        /// in memory for the plugin's lifetime.
        /// </summary>
        private AssetBundle assetBundle;

        

        /// <summary>
        /// Each prefab field is assigned once in LoadAssets from the asset of the matching name. If
        /// the bundle has no asset by that name, Unity's LoadAsset returns null, and the field is
        /// null when AddPieces later wraps it.
        /// </summary>
        internal GameObject smallcastlebrazier;
        internal GameObject largecastlebrazier;
        internal GameObject primitivebrazier;
        internal GameObject skullcandle;
        internal GameObject firetripodsmall;
        internal GameObject firetripodlarge;
        internal GameObject hangingwalllantern;
        internal GameObject lustre;
        internal GameObject woodenlamppost;


        /// <summary>
        /// This second group is loaded and registered exactly like the first. The blank-line split
        /// has no effect on behaviour.
        /// </summary>
        internal GameObject candlesticktrio;
        internal GameObject candlestickwall;
        internal GameObject smallcandle;
        internal GameObject mediumcandle;
        internal GameObject largecandle;
        internal GameObject glasscandleholder;
        internal GameObject ironlamppost;
        internal GameObject twinironlamppost;
        internal GameObject hanginglantern;
        internal GameObject woodentwinlamppost;
        internal GameObject smallroundlantern;
        internal GameObject smallsquarelantern;
        internal GameObject fancyroundlantern;
        internal GameObject largeroundlantern;
        internal GameObject largefancylantern;
        internal GameObject largeplainlantern;
        internal GameObject bonechandelier;
        internal GameObject candlemedieval;
        internal GameObject horncandleholder;
        internal GameObject ironcandlestickholder;
        internal GameObject ironlogburner;
        internal GameObject ironwalltorch;
        internal GameObject rusticlamppost;
        internal GameObject wallcandleholder;
        internal GameObject wallmountedcandle;
        internal GameObject standingbrazier;


        /// <summary>
        /// Unlike every other field, this prefab becomes an inventory item through BeesWaxRecipe
        /// rather than a hammer piece.
        /// </summary>
        internal GameObject beeswax;




        /// <summary>
        /// Unity calls Awake once when the plugin component is created. LoadAssets must come first
        /// because BeesWaxRecipe and AddPieces only read the fields it fills; reversing the order
        /// would hand null prefabs to CustomItem and CustomPiece.
        /// </summary>
        private void Awake()
        {
            LoadAssets();
            BeesWaxRecipe();
            AddPieces();
        }
        private void LoadAssets()
        {
            // The bundle is read from a resource embedded in this plugin's own assembly, found
            // under the name "candlepack". That name must match the resource built into the
            // assembly.
            assetBundle = AssetUtils.LoadAssetBundleFromResources(
               "candlepack", typeof(CandlesLanternsANDBeeswax).Assembly);

            // Each string must equal the asset's name inside the bundle exactly. For example,
            // "SmallCastleBrazier" fills smallcastlebrazier. A typo only surfaces later, as a null
            // prefab.
            smallcastlebrazier = assetBundle.LoadAsset<GameObject>("SmallCastleBrazier");
            largecastlebrazier = assetBundle.LoadAsset<GameObject>("LargeCastleBrazier");
            primitivebrazier = assetBundle.LoadAsset<GameObject>("PrimitiveBrazier");
            skullcandle = assetBundle.LoadAsset<GameObject>("SkullCandle");
            firetripodsmall = assetBundle.LoadAsset<GameObject>("FireTripodSmall");
            firetripodlarge = assetBundle.LoadAsset<GameObject>("FireTripodLarge");
            hangingwalllantern = assetBundle.LoadAsset<GameObject>("HangingWallLantern");
            lustre = assetBundle.LoadAsset<GameObject>("Lustre");
            woodenlamppost = assetBundle.LoadAsset<GameObject>("WoodenLamppost");
            candlesticktrio = assetBundle.LoadAsset<GameObject>("CandlestickTrio");
            candlestickwall = assetBundle.LoadAsset<GameObject>("CandlestickWall");
            smallcandle = assetBundle.LoadAsset<GameObject>("SmallCandle");
            mediumcandle = assetBundle.LoadAsset<GameObject>("MediumCandle");
            largecandle = assetBundle.LoadAsset<GameObject>("LargeCandle");
            glasscandleholder = assetBundle.LoadAsset<GameObject>("GlassCandleHolder");
            ironlamppost = assetBundle.LoadAsset<GameObject>("IronLamppost");
            twinironlamppost = assetBundle.LoadAsset<GameObject>("TwinIronLamppost");
            hanginglantern = assetBundle.LoadAsset<GameObject>("HangingLantern");
            woodentwinlamppost = assetBundle.LoadAsset<GameObject>("WoodenTwinLamppost");
            smallroundlantern = assetBundle.LoadAsset<GameObject>("SmallRoundLantern");
            smallsquarelantern = assetBundle.LoadAsset<GameObject>("SmallSquareLantern");
            fancyroundlantern = assetBundle.LoadAsset<GameObject>("FancyRoundLantern");
            largeroundlantern = assetBundle.LoadAsset<GameObject>("LargeRoundLantern");
            largefancylantern = assetBundle.LoadAsset<GameObject>("LargeFancyLantern");
            largeplainlantern = assetBundle.LoadAsset<GameObject>("LargePlainLantern");
            bonechandelier = assetBundle.LoadAsset<GameObject>("BoneChandelier");
            candlemedieval = assetBundle.LoadAsset<GameObject>("CandleMedieval");
            horncandleholder = assetBundle.LoadAsset<GameObject>("HornCandleHolder");
            ironcandlestickholder = assetBundle.LoadAsset<GameObject>("IronCandleStickHolder");
            ironlogburner = assetBundle.LoadAsset<GameObject>("IronLogBurner");
            ironwalltorch = assetBundle.LoadAsset<GameObject>("IronWallTorch");
            rusticlamppost = assetBundle.LoadAsset<GameObject>("RusticLamppost");
            wallcandleholder = assetBundle.LoadAsset<GameObject>("WallCandleHolder");
            wallmountedcandle = assetBundle.LoadAsset<GameObject>("WallMountedCandle");
            standingbrazier = assetBundle.LoadAsset<GameObject>("StandingBrazier");

            // The name "Beeswax" also has to match the Item string in BeesWaxRecipe, because the
            // recipe finds its output by that name.
            beeswax = assetBundle.LoadAsset<GameObject>("Beeswax");


        }

        private void FixSounds()
        {



        }

        /// <summary>
        /// Every lighting prefab gets the same treatment. It is wrapped in a CustomPiece bound to
        /// the "Hammer" piece table, so it appears in the hammer's build menu, and then handed to
        /// PieceManager. No PieceConfig is passed, so display name, cost and category come from
        /// what the prefab itself carries. fixReference: true asks Jotunn to swap placeholder
        /// references inside the prefab for the game's real assets when the piece is registered.
        /// </summary>
        private void AddPieces()
        {

            // Adding a new piece takes three steps: a field, a LoadAsset line in LoadAssets, and
            // another pair of lines like this one here.
            var smallcastlebraziercp = new CustomPiece(smallcastlebrazier, "Hammer", fixReference: true);
            PieceManager.Instance.AddPiece(smallcastlebraziercp);

            var largecastlebraziercp = new CustomPiece(largecastlebrazier, "Hammer", fixReference: true);
            PieceManager.Instance.AddPiece(largecastlebraziercp);

            var primitivebraziercp = new CustomPiece(primitivebrazier, "Hammer", fixReference: true);
            PieceManager.Instance.AddPiece(primitivebraziercp);

            var skullcandlecp = new CustomPiece(skullcandle, "Hammer", fixReference: true);
            PieceManager.Instance.AddPiece(skullcandlecp);

            var firetripodsmallcp = new CustomPiece(firetripodsmall, "Hammer", fixReference: true);
            PieceManager.Instance.AddPiece(firetripodsmallcp);

            var firetripodlargecp = new CustomPiece(firetripodlarge, "Hammer", fixReference: true);
            PieceManager.Instance.AddPiece(firetripodlargecp);

            var hangingwalllanterncp = new CustomPiece(hangingwalllantern, "Hammer", fixReference: true);
            PieceManager.Instance.AddPiece(hangingwalllanterncp);

            var lustrecp = new CustomPiece(lustre, "Hammer", fixReference: true);
            PieceManager.Instance.AddPiece(lustrecp);

            var woodenlamppostcp = new CustomPiece(woodenlamppost, "Hammer", fixReference: true);
            PieceManager.Instance.AddPiece(woodenlamppostcp);

            var candlesticktriocp = new CustomPiece(candlesticktrio, "Hammer", fixReference: true);
            PieceManager.Instance.AddPiece(candlesticktriocp);

            var candlestickwallcp = new CustomPiece(candlestickwall, "Hammer", fixReference: true);
            PieceManager.Instance.AddPiece(candlestickwallcp);

            var smallcandlecp = new CustomPiece(smallcandle, "Hammer", fixReference: true);
            PieceManager.Instance.AddPiece(smallcandlecp);

            var mediumcandlecp = new CustomPiece(mediumcandle, "Hammer", fixReference: true);
            PieceManager.Instance.AddPiece(mediumcandlecp);

            var largecandlecp = new CustomPiece(largecandle, "Hammer", fixReference: true);
            PieceManager.Instance.AddPiece(largecandlecp);

            var glasscandleholdercp = new CustomPiece(glasscandleholder, "Hammer", fixReference: true);
            PieceManager.Instance.AddPiece(glasscandleholdercp);

            var ironlamppostcp = new CustomPiece(ironlamppost, "Hammer", fixReference: true);
            PieceManager.Instance.AddPiece(ironlamppostcp);

            var twinironlamppostcp = new CustomPiece(twinironlamppost, "Hammer", fixReference: true);
            PieceManager.Instance.AddPiece(twinironlamppostcp);

            var hanginglanterncp = new CustomPiece(hanginglantern, "Hammer", fixReference: true);
            PieceManager.Instance.AddPiece(hanginglanterncp);

            var woodentwinlamppostcp = new CustomPiece(woodentwinlamppost, "Hammer", fixReference: true);
            PieceManager.Instance.AddPiece(woodentwinlamppostcp);

            var smallroundlanterncp = new CustomPiece(smallroundlantern, "Hammer", fixReference: true);
            PieceManager.Instance.AddPiece(smallroundlanterncp);

            var smallsquarelanterncp = new CustomPiece(smallsquarelantern, "Hammer", fixReference: true);
            PieceManager.Instance.AddPiece(smallsquarelanterncp);

            var fancyroundlanterncp = new CustomPiece(fancyroundlantern, "Hammer", fixReference: true);
            PieceManager.Instance.AddPiece(fancyroundlanterncp);

            var largeroundlanterncp = new CustomPiece(largeroundlantern, "Hammer", fixReference: true);
            PieceManager.Instance.AddPiece(largeroundlanterncp);

            var largefancylanterncp = new CustomPiece(largefancylantern, "Hammer", fixReference: true);
            PieceManager.Instance.AddPiece(largefancylanterncp);

            var largeplainlanterncp = new CustomPiece(largeplainlantern, "Hammer", fixReference: true);
            PieceManager.Instance.AddPiece(largeplainlanterncp);

            var bonechandeliercp = new CustomPiece(bonechandelier, "Hammer", fixReference: true);
            PieceManager.Instance.AddPiece(bonechandeliercp);

            var candlemedievalcp = new CustomPiece(candlemedieval, "Hammer", fixReference: true);
            PieceManager.Instance.AddPiece(candlemedievalcp);

            var horncandleholdercp = new CustomPiece(horncandleholder, "Hammer", fixReference: true);
            PieceManager.Instance.AddPiece(horncandleholdercp);

            var ironcandlestickholdercp = new CustomPiece(ironcandlestickholder, "Hammer", fixReference: true);
            PieceManager.Instance.AddPiece(ironcandlestickholdercp);

            var ironlogburnercp = new CustomPiece(ironlogburner, "Hammer", fixReference: true);
            PieceManager.Instance.AddPiece(ironlogburnercp);

            var ironwalltorchcp = new CustomPiece(ironwalltorch, "Hammer", fixReference: true);
            PieceManager.Instance.AddPiece(ironwalltorchcp);

            var rusticlamppostcp = new CustomPiece(rusticlamppost, "Hammer", fixReference: true);
            PieceManager.Instance.AddPiece(rusticlamppostcp);

            var wallcandleholdercp = new CustomPiece(wallcandleholder, "Hammer", fixReference: true);
            PieceManager.Instance.AddPiece(wallcandleholdercp);

            var wallmountedcandlecp = new CustomPiece(wallmountedcandle, "Hammer", fixReference: true);
            PieceManager.Instance.AddPiece(wallmountedcandlecp);

            var standingbraziercp = new CustomPiece(standingbrazier, "Hammer", fixReference: true);
            // Registration order here is the order pieces are handed to PieceManager.
            PieceManager.Instance.AddPiece(standingbraziercp);


        }
       

        private void BeesWaxRecipe()
        {
            
            
            // The second argument is fixReference, the same placeholder-resolution setting the
            // pieces use. It matters if the item prefab references game assets.
            var beeswaxitem = new CustomItem(beeswax, true);
            ItemManager.Instance.AddItem(beeswaxitem);

            // One recipe turns 1 Honey into 1 Beeswax, crafted and repaired at the workbench
            // ("piece_workbench"). Item must match the name of the prefab registered just above,
            // or the recipe has nothing to produce.
            var beeswaxrecipe = new CustomRecipe(new RecipeConfig
            {
                Amount = 1,
                Item = "Beeswax",
                Enabled = true,
                CraftingStation = "piece_workbench",
                RepairStation = "piece_workbench",
                Requirements = new RequirementConfig[]
                 {
                new RequirementConfig
                {
                    // Crafting costs 1 Honey. AmountPerLevel adds 1 more Honey per quality level
                    // when upgrading, which only matters if the item prefab allows more than one
                    // quality level.
                    Amount = 1,
                    Item = "Honey",
                    AmountPerLevel = 1,
                    Recover = true,
                }
                 }
            });
            // The recipe is registered separately from the item. Adding the CustomItem alone gives
            // the player no way to craft it.
            ItemManager.Instance.AddRecipe(beeswaxrecipe);


        }
        




        /// <summary>
        /// Backs the DebuggerDisplay attribute on the class. It returns the plugin's ToString()
        /// text, which the debugger shows in place of the default type name.
        /// </summary>
        private string GetDebuggerDisplay()
        {
            return ToString();

        }

    }

}
