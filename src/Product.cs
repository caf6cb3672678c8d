/*
 * A sample product model whose GetData builds twenty items numbered 0 to 19. UnitPrice is set to
 * the index times 100, so prices run from 0 to 1900.
 */
namespace SLStylingCellsBgFg
{
using System;
using System.Collections.Generic;
using System.Linq;

public class Product
{
    public string ProductName { get; set; }

    public int QuantityPerUnit { get; set; }

    public int UnitsOnOrder { get; set; }

    public decimal UnitPrice { get; set; }

    public static IEnumerable<Product> GetData()
    {
        // The sequence is lazy, so each enumeration creates new Product objects.
        return Enumerable
            .Range(0, 20)
            .Select(i => new Product
            {
                ProductName = "ProductName" + i,
                QuantityPerUnit = i,
                UnitPrice = i * 100,
                UnitsOnOrder = i
            });
    }
}
}
