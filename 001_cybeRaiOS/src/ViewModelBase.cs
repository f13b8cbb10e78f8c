/*
 * Base of the view models; supplies services by interface type.
 */
using MonoTouch.UIKit;

namespace cybeRaiOS
{
    public abstract class ViewModelBase
    {
        #region Ctor

        protected ViewModelBase()
        {            
        }

        #endregion

        #region Public Methods
        public void Initialize()
        {
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Builds a new service on each call and matches exact interface types only, so asking for
        /// a concrete class or any other type returns null.
        /// </summary>
        protected T GetService<T>()
            where T : class
        {
            if (typeof(T) == typeof(INavigationService))
            {
                return new cybeRaNavigationService() as T;
            }

            if (typeof(T) == typeof(ITankvorgangModelService))
            {
                return new InMemoryTankVorgangModelService() as T;
            }

            return null;
        }
        #endregion
    }
}
