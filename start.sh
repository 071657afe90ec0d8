#!/usr/bin/env bash
# Starts ZalleTia with the stand-ins from stubs/: the course web service and licence server
# (CourseService), the GPS receiver (GpsReceiver, walking stubs/gps/route.txt, hole 1 of the
# stand-in's Riverside Golf Club, on /dev/ttyUSB9) and coredll.dll (libcoredll.so, built beside
# ZalleTia.exe). The stand-ins stop when the program ends.
#   ./start.sh                  on your display
#   xvfb-run -a ./start.sh      without one
# COURSE_SERVICE_PORT (8731) and GPS_SPEED (metres a second, 1.5) may be set.
set -u
cd "$(dirname "$0")"
top=$PWD
bin=ZalleTia/bin/Debug/net48
gps=stubs/gps/bin/Debug/net48
service=stubs/CourseService/bin/Debug/net48
port=${COURSE_SERVICE_PORT:-8731}
if [ ! -f $bin/ZalleTia.exe ] || [ ! -f $gps/GpsReceiver.exe ] || [ ! -f $service/CourseService.exe ]; then
  dotnet build ZalleTia.sln || exit 1
fi

mono $service/CourseService.exe "$port" & service_pid=$!
mono $gps/GpsReceiver.exe --port /dev/ttyUSB9 --speed "${GPS_SPEED:-1.5}" --route stubs/gps/route.txt & gps_pid=$!
trap 'kill $service_pid $gps_pid 2>/dev/null; rm -f /dev/ttyUSB9' EXIT
cat > $bin/ZalleTia.local.config <<CONFIG
<appSettings>
  <add key="WebServiceUrl" value="http://127.0.0.1:$port/FCWebService.asmx" />
</appSettings>
CONFIG
for i in $(seq 50); do [ -e /dev/ttyUSB9 ] && break; sleep 0.2; done

cd $bin && MONO_IOMAP=all LD_PRELOAD="$top/$gps/libptyioctl.so" mono ZalleTia.exe
