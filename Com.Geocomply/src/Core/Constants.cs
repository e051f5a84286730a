using Android.Runtime;
using Android.Util;
using Java.Interop;
using Java.Util;
using System.Collections;
using System;

namespace Com.Geocomply.Core
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']"
	[Register("com/geocomply/core/Constants", DoNotGenerateAcw = true)]
	public class Constants : global::Java.Lang.Object
	{

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_ACCELEROMETER_DATA_THRESHOLD_DEFAULT']"
		[Register ("ANDROID_ACCELEROMETER_DATA_THRESHOLD_DEFAULT")]
		public const float AndroidAccelerometerDataThresholdDefault = (float) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_ACCELEROMETER_SENSOR_NAME']"
		[Register ("ANDROID_ACCELEROMETER_SENSOR_NAME")]
		public const string AndroidAccelerometerSensorName = (string) "accelerometer";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_ACCELEROMETER_UPDATE_FREQUENCY_DEFAULT']"
		[Register ("ANDROID_ACCELEROMETER_UPDATE_FREQUENCY_DEFAULT")]
		public const int AndroidAccelerometerUpdateFrequencyDefault = (int) 60;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_ACCELEROMETER_UPDATE_MAXIMUM_DEFAULT']"
		[Register ("ANDROID_ACCELEROMETER_UPDATE_MAXIMUM_DEFAULT")]
		public const int AndroidAccelerometerUpdateMaximumDefault = (int) 10;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_ADD_LATEST_IP_CHANGE_INFO']"
		[Register ("ANDROID_ADD_LATEST_IP_CHANGE_INFO")]
		public const int AndroidAddLatestIpChangeInfo = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_ALERT_MODE_ALTERNATIVE_PROPOSAL']"
		[Register ("ANDROID_ALERT_MODE_ALTERNATIVE_PROPOSAL")]
		public const int AndroidAlertModeAlternativeProposal = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_ALERT_MODE_NEW_PROPOSAL']"
		[Register ("ANDROID_ALERT_MODE_NEW_PROPOSAL")]
		public const int AndroidAlertModeNewProposal = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_ALERT_MODE_STABLE']"
		[Register ("ANDROID_ALERT_MODE_STABLE")]
		public const int AndroidAlertModeStable = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_APP_INFO_COMPONENTS']"
		[Register ("ANDROID_APP_INFO_COMPONENTS")]
		public const int AndroidAppInfoComponents = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_APP_INFO_FULL_PERMISSIONS']"
		[Register ("ANDROID_APP_INFO_FULL_PERMISSIONS")]
		public const int AndroidAppInfoFullPermissions = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_APP_INFO_INSTALLER']"
		[Register ("ANDROID_APP_INFO_INSTALLER")]
		public const int AndroidAppInfoInstaller = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_APP_INFO_INSTALLER_FILTER']"
		[Register ("ANDROID_APP_INFO_INSTALLER_FILTER")]
		public const string AndroidAppInfoInstallerFilter = (string) "";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_APP_INFO_MAX_COMPONENT_NAMES']"
		[Register ("ANDROID_APP_INFO_MAX_COMPONENT_NAMES")]
		public const int AndroidAppInfoMaxComponentNames = (int) 5;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_APP_INFO_PERMISSIONS_REQUIRED']"
		[Register ("ANDROID_APP_INFO_PERMISSIONS_REQUIRED")]
		public const int AndroidAppInfoPermissionsRequired = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_APP_INFO_SIGNATURE']"
		[Register ("ANDROID_APP_INFO_SIGNATURE")]
		public const int AndroidAppInfoSignature = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_AUTO_WIFI_ON']"
		[Register ("ANDROID_AUTO_WIFI_ON")]
		public const int AndroidAutoWifiOn = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_BAROMETER_DATA_ALTITUDE_THRESHOLD_DEFAULT']"
		[Register ("ANDROID_BAROMETER_DATA_ALTITUDE_THRESHOLD_DEFAULT")]
		public const float AndroidBarometerDataAltitudeThresholdDefault = (float) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_BAROMETER_DATA_PRESSURE_THRESHOLD_DEFAULT']"
		[Register ("ANDROID_BAROMETER_DATA_PRESSURE_THRESHOLD_DEFAULT")]
		public const float AndroidBarometerDataPressureThresholdDefault = (float) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_BAROMETER_SENSOR_NAME']"
		[Register ("ANDROID_BAROMETER_SENSOR_NAME")]
		public const string AndroidBarometerSensorName = (string) "barometer";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_BAROMETER_UPDATE_FREQUENCY_DEFAULT']"
		[Register ("ANDROID_BAROMETER_UPDATE_FREQUENCY_DEFAULT")]
		public const int AndroidBarometerUpdateFrequencyDefault = (int) 60;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_BAROMETER_UPDATE_MAXIMUM_DEFAULT']"
		[Register ("ANDROID_BAROMETER_UPDATE_MAXIMUM_DEFAULT")]
		public const int AndroidBarometerUpdateMaximumDefault = (int) 10;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_CHECK_DNS']"
		[Register ("ANDROID_CHECK_DNS")]
		public const int AndroidCheckDns = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_CHECK_LOCATION_AGE']"
		[Register ("ANDROID_CHECK_LOCATION_AGE")]
		public const int AndroidCheckLocationAge = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_CHECK_SAFETY_NET']"
		[Register ("ANDROID_CHECK_SAFETY_NET")]
		public const int AndroidCheckSafetyNet = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_COLLECT_ACCELEROMETER_DATA_DEFAULT']"
		[Register ("ANDROID_COLLECT_ACCELEROMETER_DATA_DEFAULT")]
		public const int AndroidCollectAccelerometerDataDefault = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_COLLECT_AIRPLANE_MODE_STATUS']"
		[Register ("ANDROID_COLLECT_AIRPLANE_MODE_STATUS")]
		public const int AndroidCollectAirplaneModeStatus = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_COLLECT_APP_BACKGROUND_STATUS_DEFAULT']"
		[Register ("ANDROID_COLLECT_APP_BACKGROUND_STATUS_DEFAULT")]
		public const int AndroidCollectAppBackgroundStatusDefault = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_COLLECT_AUDIO_OUTPUTS']"
		[Register ("ANDROID_COLLECT_AUDIO_OUTPUTS")]
		public const int AndroidCollectAudioOutputs = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_COLLECT_BAROMETER_DATA_DEFAULT']"
		[Register ("ANDROID_COLLECT_BAROMETER_DATA_DEFAULT")]
		public const int AndroidCollectBarometerDataDefault = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_COLLECT_BATTERY_INFO']"
		[Register ("ANDROID_COLLECT_BATTERY_INFO")]
		public const int AndroidCollectBatteryInfo = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_COLLECT_CAMERA_INFO']"
		[Register ("ANDROID_COLLECT_CAMERA_INFO")]
		public const int AndroidCollectCameraInfo = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_COLLECT_DEVICE_HARDWARE_INFO']"
		[Register ("ANDROID_COLLECT_DEVICE_HARDWARE_INFO")]
		public const int AndroidCollectDeviceHardwareInfo = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_COLLECT_DEVICE_PROPERTIES_INFO']"
		[Register ("ANDROID_COLLECT_DEVICE_PROPERTIES_INFO")]
		public const string AndroidCollectDevicePropertiesInfo = (string) "";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_COLLECT_DEVICE_USER_PROFILE_DEFAULT']"
		[Register ("ANDROID_COLLECT_DEVICE_USER_PROFILE_DEFAULT")]
		public const int AndroidCollectDeviceUserProfileDefault = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_COLLECT_GOOGLE_SERVICE_FRAMEWORK_ID']"
		[Register ("ANDROID_COLLECT_GOOGLE_SERVICE_FRAMEWORK_ID")]
		public const int AndroidCollectGoogleServiceFrameworkId = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_COLLECT_GYROSCOPE_DATA_DEFAULT']"
		[Register ("ANDROID_COLLECT_GYROSCOPE_DATA_DEFAULT")]
		public const int AndroidCollectGyroscopeDataDefault = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_COLLECT_MAGNETOMETER_DATA_DEFAULT']"
		[Register ("ANDROID_COLLECT_MAGNETOMETER_DATA_DEFAULT")]
		public const int AndroidCollectMagnetometerDataDefault = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_COLLECT_MANUFACTURE_DISPLAY_INFO']"
		[Register ("ANDROID_COLLECT_MANUFACTURE_DISPLAY_INFO")]
		public const int AndroidCollectManufactureDisplayInfo = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_COLLECT_MEDIADRM_ID']"
		[Register ("ANDROID_COLLECT_MEDIADRM_ID")]
		public const int AndroidCollectMediadrmId = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_COLLECT_MEDIA_CODEC_INFO']"
		[Register ("ANDROID_COLLECT_MEDIA_CODEC_INFO")]
		public const int AndroidCollectMediaCodecInfo = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_COLLECT_NFC_INFO']"
		[Register ("ANDROID_COLLECT_NFC_INFO")]
		public const int AndroidCollectNfcInfo = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_COLLECT_PAIRED_BLUETOOTH_DEVICES_290']"
		[Register ("ANDROID_COLLECT_PAIRED_BLUETOOTH_DEVICES_290")]
		public const int AndroidCollectPairedBluetoothDevices290 = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_COLLECT_PHYSICAL_SCREEN_SIZE']"
		[Register ("ANDROID_COLLECT_PHYSICAL_SCREEN_SIZE")]
		public const int AndroidCollectPhysicalScreenSize = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_COLLECT_PLAY_SERVICES_INFO']"
		[Register ("ANDROID_COLLECT_PLAY_SERVICES_INFO")]
		public const int AndroidCollectPlayServicesInfo = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_COLLECT_PORTS_INFO_SEPARATELY']"
		[Register ("ANDROID_COLLECT_PORTS_INFO_SEPARATELY")]
		public const int AndroidCollectPortsInfoSeparately = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_COLLECT_PORTS_INFO_TIMEOUT']"
		[Register ("ANDROID_COLLECT_PORTS_INFO_TIMEOUT")]
		public const int AndroidCollectPortsInfoTimeout = (int) 15000;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_COLLECT_SCREEN_BRIGHTNESS_INFO']"
		[Register ("ANDROID_COLLECT_SCREEN_BRIGHTNESS_INFO")]
		public const int AndroidCollectScreenBrightnessInfo = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_COLLECT_SENSOR_GENERAL_INFO']"
		[Register ("ANDROID_COLLECT_SENSOR_GENERAL_INFO")]
		public const int AndroidCollectSensorGeneralInfo = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_COLLECT_SIM_INFO']"
		[Register ("ANDROID_COLLECT_SIM_INFO")]
		public const int AndroidCollectSimInfo = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_COMPAT_MOCK']"
		[Register ("ANDROID_COMPAT_MOCK")]
		public const int AndroidCompatMock = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_DATA_COLLECTION_ALERT_DURATION']"
		[Register ("ANDROID_DATA_COLLECTION_ALERT_DURATION")]
		public const int AndroidDataCollectionAlertDuration = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_DEFAULT_IP_CHANGE_TIMESTAMP']"
		[Register ("ANDROID_DEFAULT_IP_CHANGE_TIMESTAMP")]
		public const int AndroidDefaultIpChangeTimestamp = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_DEFAULT_MAX_SCREEN_BRIGHTNESS']"
		[Register ("ANDROID_DEFAULT_MAX_SCREEN_BRIGHTNESS")]
		public const int AndroidDefaultMaxScreenBrightness = (int) 255;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_DETECT_CACHE_MOCK']"
		[Register ("ANDROID_DETECT_CACHE_MOCK")]
		public const int AndroidDetectCacheMock = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_DEVICE_DATA_CACHING_TIME']"
		[Register ("ANDROID_DEVICE_DATA_CACHING_TIME")]
		public const int AndroidDeviceDataCachingTime = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_DISABLED_ALERT_MODE']"
		[Register ("ANDROID_DISABLED_ALERT_MODE")]
		public const int AndroidDisabledAlertMode = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_ENABLE_HMAC']"
		[Register ("ANDROID_ENABLE_HMAC")]
		public const int AndroidEnableHmac = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_ENABLE_INDOOR_GEOLOCATION']"
		[Register ("ANDROID_ENABLE_INDOOR_GEOLOCATION")]
		public const int AndroidEnableIndoorGeolocation = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_ENABLE_LOGS_ENCRYPTION']"
		[Register ("ANDROID_ENABLE_LOGS_ENCRYPTION")]
		public const int AndroidEnableLogsEncryption = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_ENABLE_RAW_GNSS_MEASUREMENT']"
		[Register ("ANDROID_ENABLE_RAW_GNSS_MEASUREMENT")]
		public const int AndroidEnableRawGnssMeasurement = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_ENABLE_REQUEST_CANCELLATION_CAPACITY']"
		[Register ("ANDROID_ENABLE_REQUEST_CANCELLATION_CAPACITY")]
		public const int AndroidEnableRequestCancellationCapacity = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_ENABLE_USER_INPUT_RESTRICTION']"
		[Register ("ANDROID_ENABLE_USER_INPUT_RESTRICTION")]
		public const int AndroidEnableUserInputRestriction = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_EXTRA_LOCATION_PROVIDERS_WARM_UP_DURATION_MS']"
		[Register ("ANDROID_EXTRA_LOCATION_PROVIDERS_WARM_UP_DURATION_MS")]
		public const string AndroidExtraLocationProvidersWarmUpDurationMs = (string) "ANDROID_EXTRA_LOCATION_PROVIDERS_WARM_UP_DURATION_MS";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_GET_USAGE_APPS']"
		[Register ("ANDROID_GET_USAGE_APPS")]
		public const int AndroidGetUsageApps = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_GNSS_MEASUREMENT_MAXIMUM_RECORD']"
		[Register ("ANDROID_GNSS_MEASUREMENT_MAXIMUM_RECORD")]
		public const int AndroidGnssMeasurementMaximumRecord = (int) 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_GNSS_RAW_MAXIMUM_RECORD']"
		[Register ("ANDROID_GNSS_RAW_MAXIMUM_RECORD")]
		public const int AndroidGnssRawMaximumRecord = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_GYROSCOPE_DATA_THRESHOLD_DEFAULT']"
		[Register ("ANDROID_GYROSCOPE_DATA_THRESHOLD_DEFAULT")]
		public const float AndroidGyroscopeDataThresholdDefault = (float) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_GYROSCOPE_SENSOR_NAME']"
		[Register ("ANDROID_GYROSCOPE_SENSOR_NAME")]
		public const string AndroidGyroscopeSensorName = (string) "gyroscope";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_GYROSCOPE_UPDATE_FREQUENCY_DEFAULT']"
		[Register ("ANDROID_GYROSCOPE_UPDATE_FREQUENCY_DEFAULT")]
		public const int AndroidGyroscopeUpdateFrequencyDefault = (int) 60;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_GYROSCOPE_UPDATE_MAXIMUM_DEFAULT']"
		[Register ("ANDROID_GYROSCOPE_UPDATE_MAXIMUM_DEFAULT")]
		public const int AndroidGyroscopeUpdateMaximumDefault = (int) 10;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_HONEY_POT']"
		[Register ("ANDROID_HONEY_POT")]
		public const int AndroidHoneyPot = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_INDOOR_BEACON_SCANNING_TIME']"
		[Register ("ANDROID_INDOOR_BEACON_SCANNING_TIME")]
		public const int AndroidIndoorBeaconScanningTime = (int) 2000;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_INDOOR_COLLECT_DATA_PERIODIC']"
		[Register ("ANDROID_INDOOR_COLLECT_DATA_PERIODIC")]
		public const int AndroidIndoorCollectDataPeriodic = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_INDOOR_ENABLE_SCAN_GPS_DATA']"
		[Register ("ANDROID_INDOOR_ENABLE_SCAN_GPS_DATA")]
		public const int AndroidIndoorEnableScanGpsData = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_INDOOR_ENABLE_SCAN_LOCATION_DATA']"
		[Register ("ANDROID_INDOOR_ENABLE_SCAN_LOCATION_DATA")]
		public const int AndroidIndoorEnableScanLocationData = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_INDOOR_MAX_BEACON_SCANNING_INTERVAL']"
		[Register ("ANDROID_INDOOR_MAX_BEACON_SCANNING_INTERVAL")]
		public const int AndroidIndoorMaxBeaconScanningInterval = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_INDOOR_RESTART_BLE_SCANNING']"
		[Register ("ANDROID_INDOOR_RESTART_BLE_SCANNING")]
		public const int AndroidIndoorRestartBleScanning = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_INDOOR_RETURN_SUCCESSFUL_RESPONSE']"
		[Register ("ANDROID_INDOOR_RETURN_SUCCESSFUL_RESPONSE")]
		public const int AndroidIndoorReturnSuccessfulResponse = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_INDOOR_SUBMIT_WITH_NO_DATA']"
		[Register ("ANDROID_INDOOR_SUBMIT_WITH_NO_DATA")]
		public const int AndroidIndoorSubmitWithNoData = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_IS_SEND_CELLTOWER']"
		[Register ("ANDROID_IS_SEND_CELLTOWER")]
		public const int AndroidIsSendCelltower = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_LOCATION_PROVIDERS_WARM_UP_DURATION_MS']"
		[Register ("ANDROID_LOCATION_PROVIDERS_WARM_UP_DURATION_MS")]
		public const int AndroidLocationProvidersWarmUpDurationMs = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_LOCATION_PROVIDERS_WARM_UP_DURATION_MS_MAX']"
		[Register ("ANDROID_LOCATION_PROVIDERS_WARM_UP_DURATION_MS_MAX")]
		public const int AndroidLocationProvidersWarmUpDurationMsMax = (int) 30000;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_LOCATION_REQUEST_PRIORITY']"
		[Register ("ANDROID_LOCATION_REQUEST_PRIORITY")]
		public const int AndroidLocationRequestPriority = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_MAGNETOMETER_DATA_THRESHOLD_DEFAULT']"
		[Register ("ANDROID_MAGNETOMETER_DATA_THRESHOLD_DEFAULT")]
		public const float AndroidMagnetometerDataThresholdDefault = (float) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_MAGNETOMETER_SENSOR_NAME']"
		[Register ("ANDROID_MAGNETOMETER_SENSOR_NAME")]
		public const string AndroidMagnetometerSensorName = (string) "magnetometer";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_MAGNETOMETER_UPDATE_FREQUENCY_DEFAULT']"
		[Register ("ANDROID_MAGNETOMETER_UPDATE_FREQUENCY_DEFAULT")]
		public const int AndroidMagnetometerUpdateFrequencyDefault = (int) 60;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_MAGNETOMETER_UPDATE_MAXIMUM_DEFAULT']"
		[Register ("ANDROID_MAGNETOMETER_UPDATE_MAXIMUM_DEFAULT")]
		public const int AndroidMagnetometerUpdateMaximumDefault = (int) 10;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_MAXIMUM_RETRY_TIME']"
		[Register ("ANDROID_MAXIMUM_RETRY_TIME")]
		public const int AndroidMaximumRetryTime = (int) 120000;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_MAX_GPS_ACCURACY']"
		[Register ("ANDROID_MAX_GPS_ACCURACY")]
		public const int AndroidMaxGpsAccuracy = (int) 200;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_MAX_SENSOR_UPDATE_FREQUENCY']"
		[Register ("ANDROID_MAX_SENSOR_UPDATE_FREQUENCY")]
		public const int AndroidMaxSensorUpdateFrequency = (int) 120;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_MAX_WIFI_ACCURACY']"
		[Register ("ANDROID_MAX_WIFI_ACCURACY")]
		public const int AndroidMaxWifiAccuracy = (int) 280;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_MINIMUM_SCANNING_INTERVAL']"
		[Register ("ANDROID_MINIMUM_SCANNING_INTERVAL")]
		public const int AndroidMinimumScanningInterval = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_MIN_WIFI_APS_ALERT']"
		[Register ("ANDROID_MIN_WIFI_APS_ALERT")]
		public const int AndroidMinWifiApsAlert = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_MY_IP_PING_INTERVAL_DEFAULT']"
		[Register ("ANDROID_MY_IP_PING_INTERVAL_DEFAULT")]
		public const int AndroidMyIpPingIntervalDefault = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_MY_IP_SERVICE_DISABLED']"
		[Register ("ANDROID_MY_IP_SERVICE_DISABLED")]
		public const int AndroidMyIpServiceDisabled = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_MY_IP_TIMEOUT_DEFAULT']"
		[Register ("ANDROID_MY_IP_TIMEOUT_DEFAULT")]
		public const float AndroidMyIpTimeoutDefault = (float) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_MY_IP_TIMEOUT_DEFAULT_INT']"
		[Register ("ANDROID_MY_IP_TIMEOUT_DEFAULT_INT")]
		public const int AndroidMyIpTimeoutDefaultInt = (int) 10000;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_PASSIVE_LOCATION_LIMIT']"
		[Register ("ANDROID_PASSIVE_LOCATION_LIMIT")]
		public const int AndroidPassiveLocationLimit = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_PORT_INFO']"
		[Register ("ANDROID_PORT_INFO")]
		public const int AndroidPortInfo = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_PREFERRED_GNSS_SYSTEMS']"
		[Register ("ANDROID_PREFERRED_GNSS_SYSTEMS")]
		public const string AndroidPreferredGnssSystems = (string) "gps";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_PROXY_INFO']"
		[Register ("ANDROID_PROXY_INFO")]
		public const int AndroidProxyInfo = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_RECORD_MORE_LOCATION_SCANNING_EVENTS']"
		[Register ("ANDROID_RECORD_MORE_LOCATION_SCANNING_EVENTS")]
		public const int AndroidRecordMoreLocationScanningEvents = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_REQUEST_CELL_INFO']"
		[Register ("ANDROID_REQUEST_CELL_INFO")]
		public const int AndroidRequestCellInfo = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_REQUIRE_BACKGROUND_LOCATION_PERMISSION']"
		[Register ("ANDROID_REQUIRE_BACKGROUND_LOCATION_PERMISSION")]
		public const int AndroidRequireBackgroundLocationPermission = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_REQUIRE_BLUETOOTH_PERMISSIONS']"
		[Register ("ANDROID_REQUIRE_BLUETOOTH_PERMISSIONS")]
		public const int AndroidRequireBluetoothPermissions = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_REQUIRE_PRECISE_LOCATION_PERMISSION']"
		[Register ("ANDROID_REQUIRE_PRECISE_LOCATION_PERMISSION")]
		public const int AndroidRequirePreciseLocationPermission = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_RESCANNING_ATTEMPTS_COUNT_DEFAULT']"
		[Register ("ANDROID_RESCANNING_ATTEMPTS_COUNT_DEFAULT")]
		public const int AndroidRescanningAttemptsCountDefault = (int) 5;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_RETURN_ERROR_MISSING_REASON_CODE']"
		[Register ("ANDROID_RETURN_ERROR_MISSING_REASON_CODE")]
		public const int AndroidReturnErrorMissingReasonCode = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_REUSE_UNCHANGE_DATA']"
		[Register ("ANDROID_REUSE_UNCHANGE_DATA")]
		public const int AndroidReuseUnchangeData = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_REVERSE_ENGINEERING_DETECTION']"
		[Register ("ANDROID_REVERSE_ENGINEERING_DETECTION")]
		public const int AndroidReverseEngineeringDetection = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_ROM_BUILD_INFO']"
		[Register ("ANDROID_ROM_BUILD_INFO")]
		public const int AndroidRomBuildInfo = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_RUN_DEVICE_DATA_TASKS_CONCURRENTLY']"
		[Register ("ANDROID_RUN_DEVICE_DATA_TASKS_CONCURRENTLY")]
		public const int AndroidRunDeviceDataTasksConcurrently = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_SCANNING_INTERVAL_DEFAULT']"
		[Register ("ANDROID_SCANNING_INTERVAL_DEFAULT")]
		public const int AndroidScanningIntervalDefault = (int) 30000;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_SCAN_WIFI_APS_TIMEOUT_DEFAULT']"
		[Register ("ANDROID_SCAN_WIFI_APS_TIMEOUT_DEFAULT")]
		public const int AndroidScanWifiApsTimeoutDefault = (int) 2000;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_SEND_NETWORK_INTERFACES']"
		[Register ("ANDROID_SEND_NETWORK_INTERFACES")]
		public const int AndroidSendNetworkInterfaces = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_SENSOR_INFO_FILTER']"
		[Register ("ANDROID_SENSOR_INFO_FILTER")]
		public const string AndroidSensorInfoFilter = (string) "";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_SNTP_DISABLED']"
		[Register ("ANDROID_SNTP_DISABLED")]
		public const int AndroidSntpDisabled = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_SNTP_TIMEOUT_DEFAULT']"
		[Register ("ANDROID_SNTP_TIMEOUT_DEFAULT")]
		public const int AndroidSntpTimeoutDefault = (int) 1500;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_SUBMIT_CPU_EXTRA_INFO']"
		[Register ("ANDROID_SUBMIT_CPU_EXTRA_INFO")]
		public const int AndroidSubmitCpuExtraInfo = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_SUBMIT_CPU_INFO']"
		[Register ("ANDROID_SUBMIT_CPU_INFO")]
		public const int AndroidSubmitCpuInfo = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_SUBMIT_INSTALLED_PACKAGES']"
		[Register ("ANDROID_SUBMIT_INSTALLED_PACKAGES")]
		public const int AndroidSubmitInstalledPackages = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_SUBMIT_NETWORK_PROVIDER']"
		[Register ("ANDROID_SUBMIT_NETWORK_PROVIDER")]
		public const int AndroidSubmitNetworkProvider = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_SUBMIT_NON_ERROR_LOGS']"
		[Register ("ANDROID_SUBMIT_NON_ERROR_LOGS")]
		public const int AndroidSubmitNonErrorLogs = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_SUBMIT_WIFI_APS']"
		[Register ("ANDROID_SUBMIT_WIFI_APS")]
		public const int AndroidSubmitWifiAps = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_SUBMIT_WIFI_APS_ADDITIONAL_INFO']"
		[Register ("ANDROID_SUBMIT_WIFI_APS_ADDITIONAL_INFO")]
		public const int AndroidSubmitWifiApsAdditionalInfo = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_TRUEIP_OVER_CELLULAR']"
		[Register ("ANDROID_TRUEIP_OVER_CELLULAR")]
		public const int AndroidTrueipOverCellular = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_USE_NETWORK_PROVIDER']"
		[Register ("ANDROID_USE_NETWORK_PROVIDER")]
		public const int AndroidUseNetworkProvider = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_VPN_INFO']"
		[Register ("ANDROID_VPN_INFO")]
		public const int AndroidVpnInfo = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_WAIT_FOR_SCAN_WIFI_APS']"
		[Register ("ANDROID_WAIT_FOR_SCAN_WIFI_APS")]
		public const int AndroidWaitForScanWifiAps = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_WIFI_ADDITIONAL_INFO']"
		[Register ("ANDROID_WIFI_ADDITIONAL_INFO")]
		public const int AndroidWifiAdditionalInfo = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_WIFI_INFO']"
		[Register ("ANDROID_WIFI_INFO")]
		public const int AndroidWifiInfo = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANDROID_WRITE_LOG_ASYNCHRONOUSLY']"
		[Register ("ANDROID_WRITE_LOG_ASYNCHRONOUSLY")]
		public const int AndroidWriteLogAsynchronously = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ANTISPOOF_ALGORITHM_VERSION']"
		[Register ("ANTISPOOF_ALGORITHM_VERSION")]
		public const string AntispoofAlgorithmVersion = (string) "1.0";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='BACKGROUND_LOCATION_PERMISSION_NOT_GRANTED_ERROR']"
		[Register ("BACKGROUND_LOCATION_PERMISSION_NOT_GRANTED_ERROR")]
		public const int BackgroundLocationPermissionNotGrantedError = (int) 203;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='BATTERY_INFO_INVALID_VALUE']"
		[Register ("BATTERY_INFO_INVALID_VALUE")]
		public const int BatteryInfoInvalidValue = (int) -1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='BEACON_END']"
		[Register ("BEACON_END")]
		public const string BeaconEnd = (string) "beacon.end";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='BEACON_START']"
		[Register ("BEACON_START")]
		public const string BeaconStart = (string) "beacon.start";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='CELLULAR_IP_END']"
		[Register ("CELLULAR_IP_END")]
		public const string CellularIpEnd = (string) "cellip.end";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='CELLULAR_IP_START']"
		[Register ("CELLULAR_IP_START")]
		public const string CellularIpStart = (string) "cellip.start";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='CLNT_CONFIGURATION_SERVICE_RESPONSE']"
		[Register ("CLNT_CONFIGURATION_SERVICE_RESPONSE")]
		public const int ClntConfigurationServiceResponse = (int) 113;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='COMMA']"
		[Register ("COMMA")]
		public const string Comma = (string) ",";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='CONFIGURATION_END']"
		[Register ("CONFIGURATION_END")]
		public const string ConfigurationEnd = (string) "configuration.end";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='CONFIGURATION_START']"
		[Register ("CONFIGURATION_START")]
		public const string ConfigurationStart = (string) "configuration.start";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='CONFIG_UPDATES_ATTEMPTS_MAX']"
		[Register ("CONFIG_UPDATES_ATTEMPTS_MAX")]
		public const int ConfigUpdatesAttemptsMax = (int) 5;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='CONNECTION_TIMEOUT']"
		[Register ("CONNECTION_TIMEOUT")]
		public const int ConnectionTimeout = (int) 60000;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='DEFAULT_BEACON_UUID_LIST']"
		[Register ("DEFAULT_BEACON_UUID_LIST")]
		public const string DefaultBeaconUuidList = (string) "";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='DEFAULT_CONFIG_SERVICE_TIMEOUT']"
		[Register ("DEFAULT_CONFIG_SERVICE_TIMEOUT")]
		public const int DefaultConfigServiceTimeout = (int) 30000;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='DEFAULT_DATE_FORMAT']"
		[Register ("DEFAULT_DATE_FORMAT")]
		public const string DefaultDateFormat = (string) "yyyy-MM-dd'T'HH:mm:ss.SSS'Z'";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='DEFAULT_TIMESTAMPS']"
		[Register ("DEFAULT_TIMESTAMPS")]
		public const int DefaultTimestamps = (int) -1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='DEFAULT_TTL_MS']"
		[Register ("DEFAULT_TTL_MS")]
		public const int DefaultTtlMs = (int) 300000;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='DEFAULT_WIFI_ACC_LIMIT']"
		[Register ("DEFAULT_WIFI_ACC_LIMIT")]
		public const int DefaultWifiAccLimit = (int) 280;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='DEVICEDATA_APPINFOS']"
		[Register ("DEVICEDATA_APPINFOS")]
		public const string DevicedataAppinfos = (string) "devicedata.appinfos";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='DEVICEDATA_APPINFOS_END']"
		[Register ("DEVICEDATA_APPINFOS_END")]
		public const string DevicedataAppinfosEnd = (string) "devicedata.appinfos.end";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='DEVICEDATA_NETSTATS']"
		[Register ("DEVICEDATA_NETSTATS")]
		public const string DevicedataNetstats = (string) "devicedata.netstats";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='DEVICEDATA_NETSTATS_END']"
		[Register ("DEVICEDATA_NETSTATS_END")]
		public const string DevicedataNetstatsEnd = (string) "devicedata.netstats.end";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='DEVICEDATA_OTHERS']"
		[Register ("DEVICEDATA_OTHERS")]
		public const string DevicedataOthers = (string) "devicedata.others";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='DEVICEDATA_OTHERS_END']"
		[Register ("DEVICEDATA_OTHERS_END")]
		public const string DevicedataOthersEnd = (string) "devicedata.others.end";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='DEVICEDATA_ROOT']"
		[Register ("DEVICEDATA_ROOT")]
		public const string DevicedataRoot = (string) "devicedata.root";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='DEVICEDATA_ROOT_END']"
		[Register ("DEVICEDATA_ROOT_END")]
		public const string DevicedataRootEnd = (string) "devicedata.root.end";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='DEVICE_DATA_COLLECTED']"
		[Register ("DEVICE_DATA_COLLECTED")]
		public const int DeviceDataCollected = (int) 116;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='DEVICE_DATA_END']"
		[Register ("DEVICE_DATA_END")]
		public const string DeviceDataEnd = (string) "devicedata.end";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='DEVICE_DATA_START']"
		[Register ("DEVICE_DATA_START")]
		public const string DeviceDataStart = (string) "devicedata.start";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='DIALOG_TYPE_INFO']"
		[Register ("DIALOG_TYPE_INFO")]
		public const int DialogTypeInfo = (int) -1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='DIALOG_TYPE_YES_NO']"
		[Register ("DIALOG_TYPE_YES_NO")]
		public const int DialogTypeYesNo = (int) -2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='EMPTY_STRING']"
		[Register ("EMPTY_STRING")]
		public const string EmptyString = (string) "";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='ENGINE_START']"
		[Register ("ENGINE_START")]
		public const string EngineStart = (string) "engine.start";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='EXECUTE_IMMEDIATELY']"
		[Register ("EXECUTE_IMMEDIATELY")]
		public const int ExecuteImmediately = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='EXTRA_RANDOM_STRING_SIZE']"
		[Register ("EXTRA_RANDOM_STRING_SIZE")]
		public const int ExtraRandomStringSize = (int) 256;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='GEOCOMPLY_CLIENT_INIT']"
		[Register ("GEOCOMPLY_CLIENT_INIT")]
		public const string GeocomplyClientInit = (string) "gcclient.init";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='GEOLOCATION_BEST']"
		[Register ("GEOLOCATION_BEST")]
		public const string GeolocationBest = (string) "geolocation.best";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='GEOLOCATION_END']"
		[Register ("GEOLOCATION_END")]
		public const string GeolocationEnd = (string) "geolocation.end";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='GEOLOCATION_FIRST']"
		[Register ("GEOLOCATION_FIRST")]
		public const string GeolocationFirst = (string) "geolocation.first";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='GEOLOCATION_READY']"
		[Register ("GEOLOCATION_READY")]
		public const string GeolocationReady = (string) "geolocation.ready";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='GEOLOCATION_RETRY']"
		[Register ("GEOLOCATION_RETRY")]
		public const string GeolocationRetry = (string) "geolocation.retry.";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='GEOLOCATION_START']"
		[Register ("GEOLOCATION_START")]
		public const string GeolocationStart = (string) "geolocation.start";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='GE_CONFIGURATION_CHANGED']"
		[Register ("GE_CONFIGURATION_CHANGED")]
		public const int GeConfigurationChanged = (int) 14;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='GE_DECRYPT_REQUEST_FAIL']"
		[Register ("GE_DECRYPT_REQUEST_FAIL")]
		public const int GeDecryptRequestFail = (int) 77;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='GE_TRANSACTION_IN_PROCESS']"
		[Register ("GE_TRANSACTION_IN_PROCESS")]
		public const int GeTransactionInProcess = (int) 15;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='GNSS_GPS']"
		[Register ("GNSS_GPS")]
		public const string GnssGps = (string) "gnss_gps";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='GOOGLE_LOCATION_PROVIDER_NAME']"
		[Register ("GOOGLE_LOCATION_PROVIDER_NAME")]
		public const string GoogleLocationProviderName = (string) "fused";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='GPS_LOCATION_RESPONSE']"
		[Register ("GPS_LOCATION_RESPONSE")]
		public const int GpsLocationResponse = (int) 112;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='GPS_OFF_EXCEPTION']"
		[Register ("GPS_OFF_EXCEPTION")]
		public const int GpsOffException = (int) 10;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='GPS_PROVIDER_DISABLED']"
		[Register ("GPS_PROVIDER_DISABLED")]
		public const int GpsProviderDisabled = (int) 103;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='GPS_PROVIDER_ENABLED']"
		[Register ("GPS_PROVIDER_ENABLED")]
		public const int GpsProviderEnabled = (int) 104;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='GSM_RESPONSE']"
		[Register ("GSM_RESPONSE")]
		public const int GsmResponse = (int) 107;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='INVALID_TIME_STAMP']"
		[Register ("INVALID_TIME_STAMP")]
		public const int InvalidTimeStamp = (int) -1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='KEY_BLOCK_SIZE']"
		[Register ("KEY_BLOCK_SIZE")]
		public const int KeyBlockSize = (int) 8;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='LOCATION_RESPONSE']"
		[Register ("LOCATION_RESPONSE")]
		public const int LocationResponse = (int) 101;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='LOGGER_DATE_FORMAT']"
		[Register ("LOGGER_DATE_FORMAT")]
		public const string LoggerDateFormat = (string) "yyyy-MM-dd'T'HH:mm:ss.SSS'Z'";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='LOGGER_TIMEZONE']"
		[Register ("LOGGER_TIMEZONE")]
		public const string LoggerTimezone = (string) "UTC";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='LS_GPS_PROVIDER']"
		[Register ("LS_GPS_PROVIDER")]
		public const string LsGpsProvider = (string) "gps";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='LS_GP_VERSION']"
		[Register ("LS_GP_VERSION")]
		public const string LsGpVersion = (string) "gp_version";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='LS_LOCATION_MODE']"
		[Register ("LS_LOCATION_MODE")]
		public const string LsLocationMode = (string) "mode";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='LS_NETWORK_PROVIDER']"
		[Register ("LS_NETWORK_PROVIDER")]
		public const string LsNetworkProvider = (string) "network";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='LS_TAG_NAME']"
		[Register ("LS_TAG_NAME")]
		public const string LsTagName = (string) "location_services";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='MAX_SUPPORTED_TARGET_SDK_VERSION']"
		[Register ("MAX_SUPPORTED_TARGET_SDK_VERSION")]
		public const int MaxSupportedTargetSdkVersion = (int) 33;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='MD5']"
		[Register ("MD5")]
		public const string Md5 = (string) "MD5";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='MYIP_LOG_ACTION']"
		[Register ("MYIP_LOG_ACTION")]
		public const string MyipLogAction = (string) "myip.log.broadcast";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='MYIP_LOG_EXTRA']"
		[Register ("MYIP_LOG_EXTRA")]
		public const string MyipLogExtra = (string) "GC_MYIP_LOG";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='NETWORK_IO_EXCEPTION']"
		[Register ("NETWORK_IO_EXCEPTION")]
		public const int NetworkIoException = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='NETWORK_PROVIDER_DISABLED']"
		[Register ("NETWORK_PROVIDER_DISABLED")]
		public const int NetworkProviderDisabled = (int) 105;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='NETWORK_PROVIDER_ENABLED']"
		[Register ("NETWORK_PROVIDER_ENABLED")]
		public const int NetworkProviderEnabled = (int) 106;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='NFC_AVAILABLE']"
		[Register ("NFC_AVAILABLE")]
		public const int NfcAvailable = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='NFC_NOT_AVAILABLE']"
		[Register ("NFC_NOT_AVAILABLE")]
		public const int NfcNotAvailable = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='NOT_AVAILABLE']"
		[Register ("NOT_AVAILABLE")]
		public const string NotAvailable = (string) "NA";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='NO_CLIENT_MESSAGE']"
		[Register ("NO_CLIENT_MESSAGE")]
		public const string NoClientMessage = (string) "no_client";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='NO_ERROR']"
		[Register ("NO_ERROR")]
		public const int NoError = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='NO_PROVIDER_ENABLED']"
		[Register ("NO_PROVIDER_ENABLED")]
		public const int NoProviderEnabled = (int) 111;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='PLATFORM_NAME']"
		[Register ("PLATFORM_NAME")]
		public const string PlatformName = (string) "Android";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='PREVIOUS_ENGINE_START']"
		[Register ("PREVIOUS_ENGINE_START")]
		public const string PreviousEngineStart = (string) "previous.engine.start";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='PREVIOUS_ENGINE_SUBMISSION']"
		[Register ("PREVIOUS_ENGINE_SUBMISSION")]
		public const string PreviousEngineSubmission = (string) "previous.engine.submission";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='PREVIOUS_ENGINE_SUCCESS']"
		[Register ("PREVIOUS_ENGINE_SUCCESS")]
		public const string PreviousEngineSuccess = (string) "previous.engine.success";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='PROCESSES_RESPONSE']"
		[Register ("PROCESSES_RESPONSE")]
		public const int ProcessesResponse = (int) 102;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='PROTOCOL_EXCEPTION']"
		[Register ("PROTOCOL_EXCEPTION")]
		public const int ProtocolException = (int) 5;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='RANDOM_IV_SIZE']"
		[Register ("RANDOM_IV_SIZE")]
		public const int RandomIvSize = (int) 16;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='RANDOM_KEY_APPENDIX_LENGTH']"
		[Register ("RANDOM_KEY_APPENDIX_LENGTH")]
		public const int RandomKeyAppendixLength = (int) 42;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='RANDOM_KEY_SIZE']"
		[Register ("RANDOM_KEY_SIZE")]
		public const int RandomKeySize = (int) 32;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='RANDOM_STRING_LENGTH']"
		[Register ("RANDOM_STRING_LENGTH")]
		public const int RandomStringLength = (int) 214;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='REASON_VALUE']"
		[Register ("REASON_VALUE")]
		public const string ReasonValue = (string) "login";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='REQUEST_GEOLOCATION_START']"
		[Register ("REQUEST_GEOLOCATION_START")]
		public const string RequestGeolocationStart = (string) "request.geolocation.start";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='RESPONSE_NEW_KEYS']"
		[Register ("RESPONSE_NEW_KEYS")]
		public const string ResponseNewKeys = (string) "new_keys";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='RESPONSE_SEND_DATA']"
		[Register ("RESPONSE_SEND_DATA")]
		public const string ResponseSendData = (string) "send_data";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='RESPONSE_TYPE']"
		[Register ("RESPONSE_TYPE")]
		public const string ResponseType = (string) "request_type";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='SCREENRES_RESPONSE']"
		[Register ("SCREENRES_RESPONSE")]
		public const int ScreenresResponse = (int) 109;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='SCREEN_INFO_ADAPTIVE_OFF']"
		[Register ("SCREEN_INFO_ADAPTIVE_OFF")]
		public const string ScreenInfoAdaptiveOff = (string) "0";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='SCREEN_INFO_ADAPTIVE_ON']"
		[Register ("SCREEN_INFO_ADAPTIVE_ON")]
		public const string ScreenInfoAdaptiveOn = (string) "1";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='SDK_VERSION_NAME']"
		[Register ("SDK_VERSION_NAME")]
		public const string SdkVersionName = (string) "2.10.0";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='SECONDS_TO_MILLISECONDS']"
		[Register ("SECONDS_TO_MILLISECONDS")]
		public const int SecondsToMilliseconds = (int) 1000;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='SERVER_CONNECTION_TIMEOUT']"
		[Register ("SERVER_CONNECTION_TIMEOUT")]
		public const int ServerConnectionTimeout = (int) 117;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='SERVER_RESPONSE']"
		[Register ("SERVER_RESPONSE")]
		public const int ServerResponse = (int) 100;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='SKYHOOK_RESPONSE']"
		[Register ("SKYHOOK_RESPONSE")]
		public const int SkyhookResponse = (int) 108;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='SOCKET_EXCEPTION']"
		[Register ("SOCKET_EXCEPTION")]
		public const int SocketException = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='START_UPDATING']"
		[Register ("START_UPDATING")]
		public const int StartUpdating = (int) 115;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='SYNTHESIS_TIME_MS']"
		[Register ("SYNTHESIS_TIME_MS")]
		public const string SynthesisTimeMs = (string) "0";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='TIMEZONE_UTC']"
		[Register ("TIMEZONE_UTC")]
		public const string TimezoneUtc = (string) "UTC";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='TLS_v1']"
		[Register ("TLS_v1")]
		public const string TLSV1 = (string) "TLSv1";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='TLS_v1_1']"
		[Register ("TLS_v1_1")]
		public const string TLSV11 = (string) "TLSv1.1";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='TLS_v1_2']"
		[Register ("TLS_v1_2")]
		public const string TLSV12 = (string) "TLSv1.2";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='TLS_v1_3']"
		[Register ("TLS_v1_3")]
		public const string TLSV13 = (string) "TLSv1.3";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='TRANSACTION_EVENT']"
		[Register ("TRANSACTION_EVENT")]
		public const int TransactionEvent = (int) 119;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='TRANSACTION_EVENT_NAME']"
		[Register ("TRANSACTION_EVENT_NAME")]
		public const string TransactionEventName = (string) "name";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='TRANSACTION_EVENT_TS']"
		[Register ("TRANSACTION_EVENT_TS")]
		public const string TransactionEventTs = (string) "ts";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='TRUEIP_OVER_CELLULAR_RESPONSE']"
		[Register ("TRUEIP_OVER_CELLULAR_RESPONSE")]
		public const int TrueipOverCellularResponse = (int) 118;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='TRUE_IP_TIMEOUT_DEFAULT']"
		[Register ("TRUE_IP_TIMEOUT_DEFAULT")]
		public const int TrueIpTimeoutDefault = (int) 5000;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='UNDETERMINED_PARAMETER']"
		[Register ("UNDETERMINED_PARAMETER")]
		public const string UndeterminedParameter = (string) "Undetermined";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='WARMUP_END']"
		[Register ("WARMUP_END")]
		public const string WarmupEnd = (string) "warmup.end";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='WARMUP_START']"
		[Register ("WARMUP_START")]
		public const string WarmupStart = (string) "warmup.start";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='WIFI_APS_END']"
		[Register ("WIFI_APS_END")]
		public const string WifiApsEnd = (string) "wifiaps.end";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='WIFI_APS_SCANNING_RESPONSE']"
		[Register ("WIFI_APS_SCANNING_RESPONSE")]
		public const int WifiApsScanningResponse = (int) 120;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='WIFI_APS_START']"
		[Register ("WIFI_APS_START")]
		public const string WifiApsStart = (string) "wifiaps.start";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='WIFI_GSM_END']"
		[Register ("WIFI_GSM_END")]
		public const string WifiGsmEnd = (string) "wifigsm.end";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='WIFI_GSM_LOCATION_RESPONSE']"
		[Register ("WIFI_GSM_LOCATION_RESPONSE")]
		public const int WifiGsmLocationResponse = (int) 114;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='WIFI_GSM_START']"
		[Register ("WIFI_GSM_START")]
		public const string WifiGsmStart = (string) "wifigsm.start";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='WIFI_INFO_EXCEPTION']"
		[Register ("WIFI_INFO_EXCEPTION")]
		public const int WifiInfoException = (int) 6;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='WIFI_OFF_EXCEPTION']"
		[Register ("WIFI_OFF_EXCEPTION")]
		public const int WifiOffException = (int) 9;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='XML_CREATE_EXCEPTION']"
		[Register ("XML_CREATE_EXCEPTION")]
		public const int XmlCreateException = (int) 7;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='XML_PARSE_EXCEPTION']"
		[Register ("XML_PARSE_EXCEPTION")]
		public const int XmlParseException = (int) 8;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='CELL_CONNECTION_STATUS']"
		[Register ("CELL_CONNECTION_STATUS")]
		public static unsafe IDictionary CellConnectionStatus {
			// There is no setter, so managed code cannot point CELL_CONNECTION_STATUS at a
			// different map through this property.
			get {
				// The id is the Java field name followed by its JNI type signature. The signature
				// names HashMap, not Map. If the Java field is ever declared with another type,
				// the lookup fails only at run time, when the property is first read, and not at
				// build time.
				const string __id = "CELL_CONNECTION_STATUS.Ljava/util/HashMap;";
				try {
					// Every read goes through JNI and returns a fresh local reference. Code that
					// uses the dictionary repeatedly should keep the result instead of reading
					// this property inside a loop.
					var __rm = _members.StaticFields.GetObjectValue (__id);
					// TransferLocalRef gives the local reference to the returned dictionary
					// wrapper. That is why the finally block below has nothing to release.
					return global::Android.Runtime.JavaDictionary.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='DEFAULT_ERROR_MESSAGES']"
		[Register ("DEFAULT_ERROR_MESSAGES")]
		public static unsafe SparseArray DefaultErrorMessages {
			// SparseArray is keyed by int.
			get {
				// The type part of the id is the JNI signature of android.util.SparseArray. It
				// must keep matching the Java declaration, and the setter below uses the same id.
				const string __id = "DEFAULT_ERROR_MESSAGES.Landroid/util/SparseArray;";
				try {
					// Each call reads the current value of the Java field. A value assigned
					// through the setter, on either side, is visible on the next read.
					var __rm = _members.StaticFields.GetObjectValue (__id);
					// GetObject takes ownership of the local reference through TransferLocalRef.
					// The empty finally block therefore releases nothing.
					return global::Java.Lang.Object.GetObject<global::Android.Util.SparseArray> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Assigning here replaces the static field on the Java class itself. Every later
			// reader in the process, on the Java side or the managed side, sees the new array, not
			// only the caller.
			set {
				// This id must stay identical to the one in the getter above. Both carry the Java
				// field's declared type, so if that type changes, both have to be changed
				// together.
				const string __id = "DEFAULT_ERROR_MESSAGES.Landroid/util/SparseArray;";
				// ToLocalJniHandle makes a new local reference to the Java object behind value. It
				// belongs to this setter, and the finally block below has to release it.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					// The JniObjectReference here only wraps the raw handle and does not take
					// ownership of it, which is why the local reference is still deleted
					// afterwards.
					_members.StaticFields.SetValue (__id, new JniObjectReference (native_value));
				} finally {
					// The local reference is deleted whether or not SetValue throws. Local
					// references stay alive until the thread returns to Java, so a thread that
					// kept setting this field would otherwise fill its local reference table. Once
					// SetValue has stored the value, the static field keeps the Java object
					// reachable on its own, so releasing this reference does not release the
					// stored value.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='LOCALE']"
		[Register ("LOCALE")]
		public static unsafe global::Java.Util.Locale Locale {
			get {
				// The id names java/util/Locale as the field type and has to agree with the setter
				// below.
				const string __id = "LOCALE.Ljava/util/Locale;";
				try {
					var __rm = _members.StaticFields.GetObjectValue (__id);
					// Ownership of the local reference passes to the returned wrapper, as with the
					// other getters.
					return global::Java.Lang.Object.GetObject<global::Java.Util.Locale> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Assigning here replaces LOCALE for all code in the process that reads the Java
			// static field, not just for the caller.
			set {
				// This must match the getter's id exactly. The type part names java/util/Locale,
				// which is the field's declared Java type.
				const string __id = "LOCALE.Ljava/util/Locale;";
				// This is a new local reference owned by this setter. The finally block below
				// frees it once the field holds the value.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					// This stores the reference into the Java static field. From then on the field
					// keeps the Locale reachable, independent of the local reference.
					_members.StaticFields.SetValue (__id, new JniObjectReference (native_value));
				} finally {
					// This release is needed for the same reason as in the DEFAULT_ERROR_MESSAGES
					// setter. Without it, each assignment would leave one local reference alive on
					// the calling thread until it returns to Java.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='MAP_CONFIGURATION']"
		[Register ("MAP_CONFIGURATION")]
		public static unsafe IDictionary MapConfiguration {
			// This is get-only like the other HashMap fields. Each read crosses JNI and wraps the
			// map anew, so frequent callers should keep the returned dictionary.
			get {
				// The HashMap signature has to match the Java field's declared type exactly, or
				// the field lookup fails at run time.
				const string __id = "MAP_CONFIGURATION.Ljava/util/HashMap;";
				try {
					var __rm = _members.StaticFields.GetObjectValue (__id);
					// The wrapper receives the local reference, so nothing is freed in the finally
					// block.
					return global::Android.Runtime.JavaDictionary.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='WIFI_SECURITY_TYPE']"
		[Register ("WIFI_SECURITY_TYPE")]
		public static unsafe IDictionary WifiSecurityType {
			// This is get-only. Each access performs a JNI field read and builds a new dictionary
			// wrapper.
			get {
				// The field name and the HashMap type signature must both match the Java
				// declaration of WIFI_SECURITY_TYPE.
				const string __id = "WIFI_SECURITY_TYPE.Ljava/util/HashMap;";
				try {
					var __rm = _members.StaticFields.GetObjectValue (__id);
					// TransferLocalRef moves ownership of the reference into the returned
					// dictionary.
					return global::Android.Runtime.JavaDictionary.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.core']/class[@name='Constants']/field[@name='WIFI_STANDARD']"
		[Register ("WIFI_STANDARD")]
		public static unsafe IDictionary WifiStandard {
			// This is get-only. Each access performs a JNI field read and builds a new dictionary
			// wrapper.
			get {
				// The field name and the HashMap type signature must both match the Java
				// declaration of WIFI_STANDARD.
				const string __id = "WIFI_STANDARD.Ljava/util/HashMap;";
				try {
					var __rm = _members.StaticFields.GetObjectValue (__id);
					// TransferLocalRef moves ownership of the reference into the returned
					// dictionary.
					return global::Android.Runtime.JavaDictionary.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// This is the raw class handle held by _members. It belongs to the peer type, and callers
		/// must not delete it or keep it past the life of _members.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning the class-specific members makes inherited Java.Lang.Object calls resolve
		/// against com/geocomply/core/Constants instead of java/lang/Object.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// The runtime compares ThresholdType with the instance's actual type to decide whether a
		/// call must use virtual dispatch, which lets subclass overrides run, or call this class's
		/// Java member directly. This class handle marks Constants as that boundary.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// This is the managed side of the same boundary. It must name Constants, or a managed
		/// subclass would not be recognised as one.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this constructor to wrap a Java Constants object it receives. transfer
		/// tells the wrapper whether it now owns javaReference. It must be kept even if no managed
		/// code calls it, because the runtime locates it by signature.
		/// </summary>
		protected Constants (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// The JNI class name here must match the one in the Register attribute on the class. All
		/// static field reads and writes, and the constructor, resolve through this object, so a
		/// mismatch breaks every member of the class at run time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/core/Constants", typeof (Constants));

		/// <summary>
		/// This maps the managed constructor to the Java "()V" constructor. The class declares no
		/// instance fields, so an instance carries nothing beyond its Java handle. All the values
		/// above are reached through the type.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public unsafe Constants ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means the runtime is activating this managed object for a Java
			// instance that already exists. Going on would create a second Java object, and this
			// managed object would then be bound to that one instead of to the instance it was
			// activated for.
			if (Handle != IntPtr.Zero)
				return;

			// "()V" is the JNI signature of the no-argument constructor. It must agree with the
			// one given in the Register attribute above.
			const string __id = "()V";
			try {
				// GetType() is passed rather than typeof(Constants) so that building a managed
				// subclass allocates that subclass's Java type rather than a plain Constants. The
				// null argument list matches the empty "()V" signature. Passing arguments here
				// without changing the signature would not find a matching constructor.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				// The handle is set before the Java constructor runs so that this object is
				// already registered as the managed peer of the new Java instance. Any call back
				// into managed code during Java construction then finds this object instead of
				// wrapping the Java instance in a second peer. TransferLocalRef hands the local
				// reference from StartCreateInstance over to this object, so nothing here has to
				// free it.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// This runs the Java no-argument constructor on the object already allocated
				// above. It has to come after SetHandle, for the reason given there.
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}
	}
}
