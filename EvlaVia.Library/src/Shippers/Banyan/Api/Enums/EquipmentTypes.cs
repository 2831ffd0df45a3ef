namespace EvlaVia.Library.Shippers.Banyan.Api.Enums {


    /// <summary>
    /// Defines the possible values for specifying equipment types.
    /// </summary>
    public enum EquipmentTypes
    {
        /// <summary>
        /// Trailer that is 28 ft in length
        /// </summary>
        Trailer_28ft,
        /// <summary>
        /// Other equipment
        /// </summary>
        Other,
        /// <summary>
        /// Trailer that is 48 ft in length
        /// </summary>
        Trailer_48ft,
        /// <summary>
        /// Tanker
        /// </summary>
        Tanker,
        /// <summary>
        /// Rail car that is 20 ft in length
        /// </summary>
        RailCar_20ft,
        /// <summary>
        /// Standard van trailer
        /// </summary>
        VanTrailer_Standard,
        /// <summary>
        /// Van trailer that is 53 ft in length
        /// </summary>
        VanTrailer_53ft,
        /// <summary>
        /// Trailer that is 26 ft in length
        /// </summary>
        Trailer_26ft,
        /// <summary>
        /// Dumper with a 60 yard capacity
        /// </summary>
        Dumper_60yd,
        /// <summary>
        /// Car carrier truck
        /// </summary>
        CarCarrier,
        /// <summary>
        /// Double drop trailer
        /// </summary>
        DoubleDrop,
        /// <summary>
        /// Rail car that is 40 ft in length
        /// </summary>
        RailCar_40ft,
        /// <summary>
        /// Dumper with an 80 yard capacity
        /// </summary>
        Dumper_80yd,
        /// <summary>
        /// Straight truck that is 24 ft in length and includes a lift gate
        /// </summary>
        StraightTruck_24ft_LiftGate,
        /// <summary>
        /// Trailer that is 24 ft in length
        /// </summary>
        Trailer_24ft,
        /// <summary>
        /// Straight truck that is 24 ft in length
        /// </summary>
        StraightTruck_24ft,
        /// <summary>
        /// Container that is 45 ft in length
        /// </summary>
        Container_45ft,
        /// <summary>
        /// Four-wheel drive truck
        /// </summary>
        Truck_4by4,
        /// <summary>
        /// Straight truck that is 26 ft in length and includes a lift gate
        /// </summary>
        StraightTruck_26ft_LiftGate,
        /// <summary>
        /// Dump truck
        /// </summary>
        DumpTruck,
        /// <summary>
        /// Gooseneck trailer
        /// </summary>
        Gooseneck,
        /// <summary>
        /// Dumper with a 40 yard capacity
        /// </summary>
        Dumper_40yd,
        /// <summary>
        /// Will accommodate standard van packages
        /// </summary>
        Van,
        /// <summary>
        /// High cube container that is 40 ft in length
        /// </summary>
        Container_40HQ,
        /// <summary>
        /// Truck
        /// </summary>
        Truck,
        /// <summary>
        /// Sprinter van
        /// </summary>
        SprinterVan,
        /// <summary>
        /// Hopper bottom trailer
        /// </summary>
        HopperBottom,
        /// <summary>
        /// Car
        /// </summary>
        Car,
        /// <summary>
        /// Straight truck that is 26 ft in length
        /// </summary>
        StraightTruck_26ft,
        /// <summary>
        /// Dumper with a 20 yard capacity
        /// </summary>
        Dumper_20yd,
        /// <summary>
        /// Air cargo
        /// </summary>
        AirCargo,
        /// <summary>
        /// Maxi trailer
        /// </summary>
        MaxiTrailer,
        /// <summary>
        /// Frozen freight equipment
        /// </summary>
        Frozen,
        /// <summary>
        /// Box truck with a lift gate
        /// </summary>
        BoxTruck_LiftGate,
        /// <summary>
        /// Will accommodate standard van packages including a lift gate
        /// </summary>
        Van_LiftGate,
        /// <summary>
        /// Step deck trailer
        /// </summary>
        StepDeck,
        /// <summary>
        /// Truck with a lift gate
        /// </summary>
        Truck_LiftGate,
        /// <summary>
        /// Roll-off container
        /// </summary>
        RollOff,
        /// <summary>
        /// Container that is 53 ft in length
        /// </summary>
        Container_53ft,
        /// <summary>
        /// Container that is 20 ft in length
        /// </summary>
        Container_20ft,
        /// <summary>
        /// Temperature controlled trailer
        /// </summary>
        Refrigerated,
        /// <summary>
        /// Trailer that has a floor that moves
        /// </summary>
        WalkingFloor,
        /// <summary>
        /// Container that is 40 ft in length
        /// </summary>
        Container_40ft,
        /// <summary>
        /// Rail car that is 53 ft in length
        /// </summary>
        RailCar_53ft,
        /// <summary>
        /// Low boy trailer
        /// </summary>
        LowBoy,
        /// <summary>
        /// Flat bed trailer
        /// </summary>
        FlatBed,
        /// <summary>
        /// Pickup truck (small)
        /// </summary>
        PickupTruck,
        /// <summary>
        /// Box truck
        /// </summary>
        BoxTruck,
        /// <summary>
        /// Parcel truck
        /// </summary>
        ParcelTruck,
        /// <summary>
        /// Tri-axle van
        /// </summary>
        Van_TriAxle,
        /// <summary>
        /// Bulk truck (full size)
        /// </summary>
        Bulk_Truck,
        /// <summary>
        /// Trailer that has a removable gooseneck
        /// </summary>
        Removable_Gooseneck,
        /// <summary>
        /// Winch truck
        /// </summary>
        Winch_Truck,
        /// <summary>
        /// Tractor
        /// </summary>
        Tractor,
        /// <summary>
        /// Straight truck that is 16 ft in length
        /// </summary>
        Straight16,
        /// <summary>
        /// Straight truck that is 18 ft in length
        /// </summary>
        Straight18,
        /// <summary>
        /// Cargo van
        /// </summary>
        Cargo_Van,
        /// <summary>
        /// Tractor with attached trailer
        /// </summary>
        Tractor_Trailer,
        /// <summary>
        /// Full size van
        /// </summary>
        Full_Size_Van,
        /// <summary>
        /// Mini cargo van
        /// </summary>
        Minivan,
        /// <summary>
        /// Double trailers
        /// </summary>
        Doubles,
        /// <summary>
        /// Trailer that is 53 ft in length
        /// </summary>
        Trailer53
    }


}
