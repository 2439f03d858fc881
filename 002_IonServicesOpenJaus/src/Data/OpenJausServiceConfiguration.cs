/*
 * Fills in missing configuration defaults when the configuration object is constructed. For each
 * absent key it opens a required transaction scope, enlists the configuration, writes the default
 * and completes the scope. ResetSensorOnInputDisable defaults to false. JausMode is chosen from
 * the core board type and whether a Core2CAM add-on is present. Each key is written in its own
 * scope, so keys that are already set are left untouched.
 */
namespace Ion.Services.OpenJaus.Data
{
	using Ion.Framework;
	using Ion.Framework.Service;
    using System;

    [XmlDataProvider("OpenJausServiceConfiguration.xml", "configuration.xsd")]
    public sealed class OpenJausServiceConfiguration : Configuration
    {
        public OpenJausServiceConfiguration(ConfigurationCreateInfo info)
            : base(info)
        {
			if (this["ResetSensorOnInputDisable"] == null)
			{
				using (System.Transactions.TransactionScope scope = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required))
				{
					if (!this.Enlist(true))
					{
						// If enlisting fails, construction aborts here and
						// ResetSensorOnInputDisable stays unset.
						throw new Exception("");
					}

					this["ResetSensorOnInputDisable"] = false;

					// Without Complete, disposing the scope rolls the write back.
					scope.Complete();
				}
			}

            if (this["JausMode"] == null)
            {
                BoardInfoBoardType board = BoardInfoWrapper.GetBoardType(BoardInfoBoard.CoreBoard);
                // Hardware is queried before the scope opens, so the transaction only covers the
                // configuration write.
                bool adapter = BoardInfoWrapper.IsAddonBoardPresent(BoardInfoBoard.CoreBoard, BoardInfoCpu.CoreBoard, BoardInfoAddonType.Core2CAM);

                using (System.Transactions.TransactionScope scope = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required))
                {
					if (!this.Enlist(true))
					{
						throw new Exception("");
					}

                    // A CORE board gives iopmerge, and an IAI board with the Core2CAM add-on gives
                    // aeodrs. Anything else, including an IAI board without the add-on, gives
                    // iopseparate.
                    if (board == BoardInfoBoardType.CORE)
                    {
                        // The mode is stored as the enum member name, for example "iopmerge", so
                        // renaming a JausMode member changes the stored text.
                        this["JausMode"] = JausMode.iopmerge.ToString();
                    }
                    else if (board == BoardInfoBoardType.IAI && adapter)
                    {
                        this["JausMode"] = JausMode.aeodrs.ToString();
                    }
                    else
                    {
                        this["JausMode"] = JausMode.iopseparate.ToString();
                    }

                    scope.Complete();
                }
            }
        }
    }
}
