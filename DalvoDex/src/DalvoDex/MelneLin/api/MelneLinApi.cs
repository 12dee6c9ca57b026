/*
 * Serves as the single entry point to the MelneLin client. One lazily created instance owns a
 * single HttpService, and every service object is built around that same HttpService. The
 * constructor subscribes to the account service's login event. Each login then pushes the
 * logged-in AccountInfo into every service, so their later calls carry that account. Callers reach
 * the services through the instance's properties, which have private setters.
 */
using DalvoDex.MelneLin.data;

namespace DalvoDex.MelneLin.api
{
    public class MelneLinApi
    {
        /// <summary>
        /// Holds the shared instance, which stays null until the first getInstance call creates it.
        /// </summary>
        private static MelneLinApi melneLinApi = null;

        /// <summary>
        /// Builds the instance on the first call and returns that same object on every later call.
        /// </summary>
        public static MelneLinApi getInstance()
        {
            if (melneLinApi == null)
            {
                melneLinApi = new MelneLinApi();
            }
            return melneLinApi;
        }

        /// <summary>
        /// アカウント情報
        /// </summary>
        public AccountInfo accountInfo { get; set; }

        /// <summary>
        /// アカウント処理を実行するService
        /// </summary>
        public AccountService accountService { get; private set; }

        /// <summary>
        /// 実況処理を実行するService
        /// </summary>
        public RealiveService realiveService { get; private set; }

        /// <summary>
        /// 実況予約を行うService
        /// </summary>
        public RealiveReserveService reserveService { get; private set; }

        /// <summary>
        /// 実況記録を行うService
        /// </summary>
        public RealiveRecordService recordService { get; private set; }

        /// <summary>
        /// お知らせ情報サービスを行うService
        /// </summary>
        public InformationService inforamtionService { get; private set; }

        /// <summary>
        /// アフィリエイトサービスを行うService
        /// </summary>
        public AffiliateService affiliateService { get; private set; }

        /// <summary>
        /// NGワードサービスを行うService
        /// </summary>
        public NGWordService ngWordService { get; private set; }

        /// <summary>
        /// FAQサービスを行うService
        /// </summary>
        public FAQService faqService { get; private set; }

        /// <summary>
        /// Http送受信を行うService
        /// </summary>
        public HttpService httpService { get; private set; }

        /// <summary>
        /// Handles the account service's login event. It hands the same AccountInfo reference to
        /// all eight services that carry one; HttpService gets none. Assigning the public
        /// accountInfo property directly skips this method, so the services keep whatever value
        /// they had before.
        /// </summary>
        public void onLoginEvent(AccountInfo accountInfo)
        {
            this.accountInfo = accountInfo;
            this.accountService.accountInfo = accountInfo;
            this.realiveService.accountInfo = accountInfo;
            this.reserveService.accountInfo = accountInfo;
            this.recordService.accountInfo = accountInfo;
            this.inforamtionService.accountInfo = accountInfo;
            this.affiliateService.accountInfo = accountInfo;
            this.ngWordService.accountInfo = accountInfo;
            this.faqService.accountInfo = accountInfo;
        }

        public MelneLinApi()
        {
            this.httpService = new HttpService();
            this.accountService = new AccountService(this.httpService);
            // From here on, each login raised by accountService runs onLoginEvent, which writes to
            // all the services created in the lines below.
            accountService.onLogin += new AccountService.MelneLinLoginEvent(this.onLoginEvent);
            this.accountInfo = null;
            this.realiveService = new RealiveService(httpService);
            this.reserveService = new RealiveReserveService(httpService);
            this.recordService = new RealiveRecordService(httpService);
            this.inforamtionService = new InformationService(httpService);
            this.affiliateService = new AffiliateService(httpService);
            this.ngWordService = new NGWordService(httpService);
            this.faqService = new FAQService(httpService);
        }
    }
}
