/*
 * Treats a byte array as a set of slots in which zero marks an empty slot. Contains scans every
 * slot, Add fills the first zero slot and leaves a full array unchanged, and Remove zeroes only
 * the first matching slot.
 */
namespace Startron {
    internal class AttributeUtil {

        public static bool Contains(byte[] slots, byte value) {
            for (int i = 0; i < slots.Length; i++) {
                if (slots[i] == value) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Add does not check for duplicates, so a value already present takes a second empty slot.
        /// </summary>
        public static void Add(byte[] slots, byte value) {
            for (int i = 0; i < slots.Length; i++) {
                if (slots[i] == 0) {
                    slots[i] = value;
                    break;
                }
            }
        }

        public static void Remove(byte[] slots, byte value) {
            for (int i = 0; i < slots.Length; i++) {
                if (slots[i] == value) {
                    slots[i] = 0;
                    break;
                }
            }
        }
    }
}
