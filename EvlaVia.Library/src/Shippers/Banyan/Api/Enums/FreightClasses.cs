namespace EvlaVia.Library.Shippers.Banyan.Api.Enums {


  /// <summary>
  /// Lists the freight classes.
  /// </summary>
    public enum FreightClasses
    {
        /// <summary>
        /// No class selected
        /// </summary>
        Unspecified,
        /// <summary>
        /// Freight class 50
        /// </summary>
        c50,
        /// <summary>
        /// Freight class 55
        /// </summary>
        c55,
        /// <summary>
        /// Freight class 60
        /// </summary>
        c60,
        /// <summary>
        /// Freight class 65
        /// </summary>
        c65,
        /// <summary>
        /// Freight class 70
        /// </summary>
        c70,
        /// <summary>
        /// Freight class 77.5
        /// </summary>
        c775,
        /// <summary>
        /// Freight class 85
        /// </summary>
        c85,
        /// <summary>
        /// Freight class 92.5
        /// </summary>
        c925,
        /// <summary>
        /// Freight class 100
        /// </summary>
        c100,
        /// <summary>
        /// Freight class 110
        /// </summary>
        c110,
        /// <summary>
        /// Freight class 125
        /// </summary>
        c125,
        /// <summary>
        /// Freight class 150
        /// </summary>
        c150,
        /// <summary>
        /// Freight class 175
        /// </summary>
        c175,
        /// <summary>
        /// Freight class 200
        /// </summary>
        c200,
        /// <summary>
        /// Freight class 250
        /// </summary>
        c250,
        /// <summary>
        /// Freight class 300
        /// </summary>
        c300,
        /// <summary>
        /// Freight class 400
        /// </summary>
        c400,
        /// <summary>
        /// Freight class 500
        /// </summary>
        c500
    }
}
