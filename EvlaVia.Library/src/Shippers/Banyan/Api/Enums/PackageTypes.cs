namespace EvlaVia.Library.Shippers.Banyan.Api.Enums {


    using System;
    using System.ComponentModel;


    /// <summary>
    /// Lists the packaging choices.
    /// </summary>
    public enum PackageTypes
    {
        /// <summary>
        /// Accessorial operations
        /// </summary>
        Accessorials,
        /// <summary>
        /// Small piece of a large machine
        /// </summary>
        Attachments,
        /// <summary>
        /// Soft sack container
        /// </summary>
        Bags,
        /// <summary>
        /// Compact bundle
        /// </summary>
        Bales,
        /// <summary>
        /// Large basket (no size restrictions)
        /// </summary>
        Baskets,
        /// <summary>
        /// Parts of a crate or tank used for strengthening
        /// </summary>
        Bulkheads,
        Bundles,
        /// <summary>
        /// Cardboard or wooden container
        /// </summary>
        Boxes,
        /// <summary>
        /// Varies in size and can be used for storing liquids
        /// </summary>
        Barrels,
        /// <summary>
        /// Container to hold liquids
        /// </summary>
        Buckets,
        /// <summary>
        /// Bottle to hold liquids
        /// </summary>
        Carboys,
        /// <summary>
        /// Varies in size
        /// </summary>
        Cases,
        /// <summary>
        /// Storage chest
        /// </summary>
        Chests,
        /// <summary>
        /// Quantity of cables
        /// </summary>
        Coils,
        /// <summary>
        /// Cardboard box
        /// </summary>
        Cartons,
        /// <summary>
        /// Wooden box
        /// </summary>
        Crates,
        Container,
        /// <summary>
        /// Canister to hold liquids
        /// </summary>
        Cylinders,
        /// <summary>
        /// Barrel like container
        /// </summary>
        Drums,
        /// <summary>
        /// Paper packaging
        /// </summary>
        Envelopes,
        /// <summary>
        /// Bundle of lumber
        /// </summary>
        Feet,
        /// <summary>
        /// Barrel or butter tub to hold liquids
        /// </summary>
        Firkins,
        /// <summary>
        /// Big box
        /// </summary>
        Gaylords,
        /// <summary>
        /// Small non-standard barrel
        /// </summary>
        Kegs,
        /// <summary>
        /// Uncontained freight
        /// </summary>
        Loose,
        /// <summary>
        /// Barrel-like container
        /// </summary>
        Octabin,
        Packages,
        /// <summary>
        /// Small barrel-like container to hold liquids
        /// </summary>
        Pails,
        Pieces,
        /// <summary>
        /// Double-faced or single-faced flat wooden platform for transporting
        /// </summary>
        Pallets,
        /// <summary>
        /// Flat wooden shelf holding machine parts, steel or other material, but smaller than a crate
        /// </summary>
        Racks,
        /// <summary>
        /// Wound up materials like wire or electrical cable
        /// </summary>
        Reels,
        /// <summary>
        /// Wound, not folded, material
        /// </summary>
        Rolls,
        /// <summary>
        /// Wooden base
        /// </summary>
        Skids,
        /// <summary>
        /// Corrugated cardboard (usually used in boxed pallet protection)
        /// </summary>
        SlipSheets_Slip_Sheets,
        /// <summary>
        /// Big bag
        /// </summary>
        SuperSack_Super_Sack,
        /// <summary>
        /// Large, stackable container
        /// </summary>
        Totes,
        Truckload,
        Trailers,
        /// <summary>
        /// Large crate or box
        /// </summary>
        Trunks,
        Trays,
        /// <summary>
        /// Tube-shaped container
        /// </summary>
        Tubes,
        Units,
        Unpackaged,
        Vehicles,
        Bins,
        Tubs,
        Each,
        PlasticJerricans_PlasticJerricans,
    }


}
