/*
 * Pairs a Symbol with a TimeFrame as a comparable, hashable key: two pairs match when they share
 * the same Symbol instance and time frames with equal text, and the == and != operators use that
 * same test.
 */
namespace AlveNia.Symbols.Data {

    public class SymbolTimeFramePair {

        private Symbol      m_Symbol;
        private TimeFrame   m_TimeFrame;

        public SymbolTimeFramePair(Symbol symbol, TimeFrame tf) {
            m_Symbol    = symbol;
            m_TimeFrame = tf;
        }

        public override bool Equals(object obj) {
            SymbolTimeFramePair pair = obj as SymbolTimeFramePair;

            if (pair == (SymbolTimeFramePair) null)
                return false;

            // The Symbol is matched by reference and the TimeFrame by its string form, so distinct
            // TimeFrame objects with equal text count as equal.
            return ((object)this.m_Symbol == (object)pair.Symbol && this.m_TimeFrame.ToString() == pair.TimeFrame.ToString());
        }

        public override int GetHashCode() {
            // The hash is built from the same parts that Equals compares, so equal pairs get equal
            // hashes.
            string shortdesc = this.m_Symbol.GetHashCode().ToString() + this.m_TimeFrame.ToString();
            return shortdesc.GetHashCode();
        }

        public static bool operator ==(SymbolTimeFramePair p1, SymbolTimeFramePair p2) {

            // ReferenceEquals avoids calling this operator again, and two nulls count as equal.
            if (System.Object.ReferenceEquals(p1, p2))
                return true;

            if (System.Object.ReferenceEquals(p1, null) ||
                    System.Object.ReferenceEquals(p2, null))
                return false;

            return p1.Equals(p2);
        }

        public static bool operator !=(SymbolTimeFramePair p1, SymbolTimeFramePair p2) {
            return !(p1 == p2);
        }

        public Symbol Symbol {
            get {
                return m_Symbol;
            }
        }
        public TimeFrame TimeFrame {
            get {
                return m_TimeFrame;
            }
        }
    }

}
