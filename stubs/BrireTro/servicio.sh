# Sourced by servicios.sh start: the BrireTro validation service stand-in (026_PSPedimentos) on 127.0.0.1:9026.
arranca briretro 9026 mono "$RAIZ/stubs/BrireTro/bin/Debug/net48/BrireTro.exe" 9026
