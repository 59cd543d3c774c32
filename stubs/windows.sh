#!/bin/sh
# Stand-in for the registry keys that Windows always holds and Mono's registry does not:
# HKCU\Software\Microsoft\Windows\CurrentVersion\Run and HKCU\Control Panel\Desktop. Mono keeps
# HKCU in ~/.mono/registry/CurrentUser, one lower-cased folder per key, so the folders make the
# keys exist. Then it runs the command it was given, for example: stubs/windows.sh mono WallFlype.exe
hkcu="$HOME/.mono/registry/CurrentUser"
mkdir -p "$hkcu/software/microsoft/windows/currentversion/run" "$hkcu/control panel/desktop"
exec "$@"
