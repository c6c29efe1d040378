/*
 * Manages inventories stored as short[,] rows. Column 0 is the resource id, with 0 marking a free
 * slot; column 1 is the amount; columns 2 and 3 are rates. Give and Take adjust amounts, and
 * IncreaseRate and ResetRates change column 2. AffirmRates copies column 2 into column 3, and
 * ApplyRates adds column 3 to the amount. Rates counted after the last AffirmRates call therefore
 * have no effect yet.
 */
namespace Startron {
    internal class InventoryUtil {

        public static void Give(short[,] inventory, byte resource) {
            Give(inventory, resource, 1);
        }

        /// <summary>
        /// Prefers the first slot already holding the resource, and only then the first free slot.
        /// Amounts cap at 32766: with 32765 held, giving 5 fails the test 32765 &lt; 32762 and sets
        /// 32766. With no match and no free slot, a fullInventory warning is shown and nothing is
        /// stored.
        /// </summary>
        public static void Give(short[,] inventory, byte resource, short amount) {
            bool found = false;
            for (int i = 0; i < Constant.INVENTORY_SIZE && !found; i++) {
                if (inventory[i, 0] == resource) {
                    if (inventory[i, 1] < 32767 - amount) {
                        inventory[i, 1] += amount;
                    }
                    else {
                        inventory[i, 1] = 32766;
                    }
                    found = true;
                }
            }
            if (!found) {
                bool added = false;
                for (int i = 0; i < Constant.INVENTORY_SIZE && !added; i++) {
                    if (inventory[i, 0] == 0) {
                        inventory[i, 0] = resource;
                        if (inventory[i, 1] < 32767 - amount) {
                            inventory[i, 1] += amount;
                        }
                        else {
                            inventory[i, 1] = 32766;
                        }
                        added = true;
                    }
                }
                if (!added) {
                    GameUtil.SetWarning(GameState.text.GetText("fullInventory"));
                }
            }
        }

        public static bool Contains(short[,] inventory, byte resource) {
            return GetAmount(inventory, resource) > 0;
        }

        public static void Take(short[,] inventory, byte resource) {
            Take(inventory, resource, 1);
        }

        /// <summary>
        /// Only a slot holding at least the requested amount is changed; if the stock is short,
        /// nothing is removed. A slot emptied to 0 is freed by clearing its id and both rates.
        /// </summary>
        public static void Take(short[,] inventory, byte resource, byte amount) {
            for (int i = 0; i < Constant.INVENTORY_SIZE; i++) {
                if (inventory[i, 0] == resource && inventory[i, 1] >= amount) {
                    inventory[i, 1] -= amount;
                    if (inventory[i, 1] == 0) {
                        inventory[i, 0] = 0;
                        inventory[i, 2] = 0;
                        inventory[i, 3] = 0;
                    }
                    break;
                }
            }
        }

        public static int GetAmount(short[,] inventory, byte resource) {
            for (int i = 0; i < Constant.INVENTORY_SIZE; i++) {
                if (inventory[i, 0] == resource) {
                    return inventory[i, 1];
                }
            }
            return 0;
        }

        public static void IncreaseRate(short[,] inventory, byte resource) {
            for (int i = 0; i < Constant.INVENTORY_SIZE; i++) {
                if (inventory[i, 0] == resource) {
                    inventory[i, 2]++;
                    break;
                }
            }
        }

        public static void ResetRates(short[,] inventory) {
            for (int i = 0; i < Constant.INVENTORY_SIZE; i++) {
                inventory[i, 2] = 0;
            }
        }

        public static void AffirmRates(short[,] inventory) {
            for (int i = 0; i < Constant.INVENTORY_SIZE; i++) {
                inventory[i, 3] = inventory[i, 2];
            }
        }

        /// <summary>
        /// The added amount is the rate times the multiplier, truncated toward zero: rate 3 at 0.5
        /// adds 1. The entity's production rating receives that amount even when the stored value
        /// is capped at 32766.
        /// </summary>
        public static void ApplyRates(Entity entity, float multiplier) {
            short[,] inventory = entity.inventory;
            for (int j = 0; j < Constant.INVENTORY_SIZE; j++) {
                if (inventory[j, 0] != 0 && inventory[j, 3] > 0) {
                    short amount = (short) (inventory[j, 3] * multiplier);
                    if (inventory[j, 1] < 32767 - amount) {
                        inventory[j, 1] += amount;
                    }
                    else {
                        inventory[j, 1] = 32766;
                    }
                    entity.ModifyRating(Constant.RATING_PRODUCTION, amount);
                }
            }
        }
    }
}
