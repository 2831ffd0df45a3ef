/*
 * Treats two package types as equal when their PackageName strings match, or when both are null.
 */
using EvlaVia.Configuration.Entities;
using System;
using System.Collections.Generic;

namespace EvlaVia.UI.Controls.Configuration.ERP
{
    class PackageTypeComparer : IEqualityComparer<RateShopPackageType>
    {
        public bool Equals(RateShopPackageType x, RateShopPackageType y)
        {
            if (Object.ReferenceEquals(x, y)) return true;
            if (x == null || y == null)
                return false;
            return x.PackageName == y.PackageName;
        }

        public int GetHashCode(RateShopPackageType obj)
        {
            // A constant hash keeps equal names hashing alike, and every comparison then falls
            // through to Equals.
            return 0;
        }
    }
}
