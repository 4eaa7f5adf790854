/*
 * Persistent Unity singleton; Init has an empty body, so calling it does nothing.
 */
using com.bribevex.Common;

namespace com.bribevex.Context.Game.ZhenYing {
    public class ZiYuanKuangBuilder : UnitySingletonPersistent<ZiYuanKuangBuilder> {
        public void Init() {
        }
    }
}
