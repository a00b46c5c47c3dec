// Stand-in for the zkemkeeper SDK type library: the _IZKEMEvents event interface that
// Axzkemkeeper.AxCZKEMEventMulticaster implements.

namespace zkemkeeper
{
	public interface _IZKEMEvents
	{
		void OnEnrollFingerEx(string enrollNumber, int fingerIndex, int actionResult, int templateLength);
		void OnAttTransactionEx(string enrollNumber, int isInValid, int attState, int verifyMethod, int year, int month, int day, int hour, int minute, int second, int workCode);
		void OnDeleteTemplate(int enrollNumber, int fingerIndex);
		void OnEmptyCard(int actionResult);
		void OnWriteCard(int enrollNumber, int actionResult, int length);
		void OnAlarm(int alarmType, int enrollNumber, int verified);
		void OnDoor(int eventType);
		void OnHIDNum(int cardNumber);
		void OnFingerFeature(int score);
		void OnVerify(int userID);
		void OnFinger();
		void OnDisConnected();
		void OnConnected();
		void OnEMData(int dataType, int dataLen, ref sbyte dataBuffer);
		void OnNewUser(int enrollNumber);
		void OnEnrollFinger(int enrollNumber, int fingerIndex, int actionResult, int templateLength);
		void OnKeyPress(int key);
		void OnAttTransaction(int enrollNumber, int isInValid, int attState, int verifyMethod, int year, int month, int day, int hour, int minute, int second);
	}
}
