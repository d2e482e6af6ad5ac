/*
 * Lists six value kinds, numbered zero to five by declaration order.
 */
using System;

namespace MeldeNo.Models
{
    public enum DataType
    {
        String,
        Integer,
        Decimal,
        Double,
        Float,
        Enum
    }
}
