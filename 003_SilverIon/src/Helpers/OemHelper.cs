/*
 * Decides from the board type and product id in IonAPIConfiguration whether the device belongs to
 * one of two OEM sets. Both methods read the configuration on every call and return false for any
 * combination they do not list.
 */
namespace SilverIon.Helpers
{
    public static class OemHelper
    {
        public static bool IsValrolorOem()
        {
            bool bIsValrolorOem = false;

            BoardType boardId = IonAPIConfiguration.BoardType;
            ProductId productId = IonAPIConfiguration.ProductId;

            // On the E100 mini board, eight product ids qualify.
            if (boardId == BoardType.BOARDINFO_BOARDID_E100_MINI &&
                (productId == ProductId.BOARDINFO_PRODUCTID_P102 ||
                productId == ProductId.BOARDINFO_PRODUCTID_C102 ||
                productId == ProductId.BOARDINFO_PRODUCTID_D102 ||
                productId == ProductId.BOARDINFO_PRODUCTID_CR10M ||
                productId == ProductId.BOARDINFO_PRODUCTID_CR10ML ||
                productId == ProductId.BOARDINFO_PRODUCTID_CR10DE ||
                productId == ProductId.BOARDINFO_PRODUCTID_E100_MINI_SF10 ||
                productId == ProductId.BOARDINFO_PRODUCTID_E100_MINI_L12))
            {
                bIsValrolorOem = true;
            }
            else if (boardId == BoardType.BOARDINFO_BOARDID_A200 && (productId == ProductId.BOARDINFO_PRODUCTID_D102))
            {
                bIsValrolorOem = true;
            }
            else if (boardId == BoardType.BOARDINFO_BOARDID_A130 && (productId == ProductId.BOARDINFO_PRODUCTID_D102))
            {
                bIsValrolorOem = true;
            }

            return bIsValrolorOem;
        }

        /// <summary>
        /// A narrower set than IsValrolorOem: fewer E100 mini products, and A130 is not included.
        /// </summary>
        public static bool IsValrolorOemGeminEye()
        {
            bool bIsValrolorOem = false;

            BoardType boardId = IonAPIConfiguration.BoardType;
            ProductId productId = IonAPIConfiguration.ProductId;

            // On the E100 mini board, only CR10M, CR10ML, CR10DE and L12 qualify; P102, C102, D102
            // and SF10 do not.
            if (boardId == BoardType.BOARDINFO_BOARDID_E100_MINI &&
               (productId == ProductId.BOARDINFO_PRODUCTID_CR10M ||
                productId == ProductId.BOARDINFO_PRODUCTID_CR10ML ||
                productId == ProductId.BOARDINFO_PRODUCTID_CR10DE ||
                productId == ProductId.BOARDINFO_PRODUCTID_E100_MINI_L12))
            {
                bIsValrolorOem = true;
            }
            else if (boardId == BoardType.BOARDINFO_BOARDID_A200 && (productId == ProductId.BOARDINFO_PRODUCTID_D102))
            {
                bIsValrolorOem = true;
            }

            // Any other board, including A130, gives false.
            return bIsValrolorOem;
        }
    }
}
