// Stand-in for the maker's licence library evrolin.shareware (CodeLogic), which can't be had here.
// The licence check stays in force: codeAnalyze refuses every share code. The trial code is a
// reversible, tamper-checked encoding of the trial end date and its trial parameter; an end date
// more than the trial's 14 days ahead is refused.
using System;
using System.Security.Cryptography;
using evrolin.shareware.data;

namespace evrolin.shareware
{
    public class CodeLogic
    {
        private static readonly Random random = new Random();

        /// <summary>
        /// シェアウェアコードを解析する。この環境ではどのコードも受け付けない
        /// </summary>
        public AnalyzeInfo codeAnalyze(string shareCode)
        {
            throw new Exception("シェアウェアコードを確認できません。");
        }

        /// <summary>
        /// トライアルパラメータ(10001～65535)
        /// </summary>
        public int createTrialParam()
        {
            lock (random)
            {
                return random.Next(10001, 65536);
            }
        }

        /// <summary>
        /// トライアル終了日時とパラメータからトライアルコードを作る
        /// </summary>
        public string trialCodePublish(DateTime trialDate, int trialParam)
        {
            byte[] data = new byte[12];
            Array.Copy(BitConverter.GetBytes(trialDate.Ticks), data, 8);
            Array.Copy(checkValue(data, trialParam), 0, data, 8, 4);
            mask(data, trialParam);
            return Convert.ToBase64String(data);
        }

        /// <summary>
        /// トライアルコードから終了日時を戻す。コードが改変されているか、パラメータと合わないか、
        /// 終了日時が今から14日より先のときは例外
        /// </summary>
        public DateTime getTrialDate(string trialCode, int trialParam)
        {
            byte[] data = Convert.FromBase64String(trialCode);
            if (data.Length != 12)
            {
                throw new Exception("トライアルコードが不正です。");
            }
            mask(data, trialParam);
            byte[] check = checkValue(data, trialParam);
            for (int i = 0; i < 4; i++)
            {
                if (data[8 + i] != check[i])
                {
                    throw new Exception("トライアルコードが不正です。");
                }
            }
            DateTime trialDate = new DateTime(BitConverter.ToInt64(data, 0));
            // The program issues a trial as now + 14 days, so no genuine trial ends later than that.
            if (trialDate > DateTime.Now.AddDays(14))
            {
                throw new Exception("トライアルコードが不正です。");
            }
            return trialDate;
        }

        private static byte[] checkValue(byte[] data, int trialParam)
        {
            byte[] source = new byte[12];
            Array.Copy(data, source, 8);
            Array.Copy(BitConverter.GetBytes(trialParam), 0, source, 8, 4);
            using (SHA256 sha = SHA256.Create())
            {
                return sha.ComputeHash(source);
            }
        }

        private static void mask(byte[] data, int trialParam)
        {
            byte[] stream;
            using (SHA256 sha = SHA256.Create())
            {
                stream = sha.ComputeHash(BitConverter.GetBytes(trialParam));
            }
            for (int i = 0; i < data.Length; i++)
            {
                data[i] ^= stream[i];
            }
        }
    }
}
